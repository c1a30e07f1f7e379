// Replacement for NGUI's inventory example InvGameItem: called members only.
using UnityEngine;

/// <summary>
/// An item instance: a base item with its own quality and level.
/// </summary>

[System.Serializable]
public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Cursed,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Crafted,
		Superior,
		Enchanted,
		Epic,
		Legendary,
		_LastDoNotUse,
	}

	[SerializeField] int mBaseItemID = 0;

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	InvBaseItem mBaseItem;

	/// <summary>
	/// Full ID of the base item (database ID in the upper 16 bits).
	/// </summary>

	public int baseItemID { get { return mBaseItemID; } }

	/// <summary>
	/// The base item, looked up by ID when not given.
	/// </summary>

	public InvBaseItem baseItem
	{
		get
		{
			if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(baseItemID);
			return mBaseItem;
		}
	}

	/// <summary>
	/// Quality and base name, e.g. "Epic Sword".
	/// </summary>

	public string name
	{
		get
		{
			if (baseItem == null) return null;
			return quality.ToString() + " " + baseItem.name;
		}
	}

	public InvGameItem (int id) { mBaseItemID = id; }

	public InvGameItem (int id, InvBaseItem bi) { mBaseItemID = id; mBaseItem = bi; }
}
