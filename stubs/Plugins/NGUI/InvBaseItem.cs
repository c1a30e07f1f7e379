// Replacement for NGUI's inventory example InvBaseItem: called members only.
using UnityEngine;

/// <summary>
/// An item as the database defines it.
/// </summary>

[System.Serializable]
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
		Shoulders,
		Bracers,
		Boots,
		Trinket,
		_LastDoNotUse,
	}

	/// <summary>
	/// Item ID within its database (the lower 16 bits of the full ID).
	/// </summary>

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;

	/// <summary>
	/// Object shown at the matching InvAttachmentPoint while the item is equipped.
	/// </summary>

	public GameObject attachment;
	public Color color = Color.white;
	public string iconName = "";
}
