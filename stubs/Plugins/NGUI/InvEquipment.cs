// Replacement for NGUI's inventory example InvEquipment: called members only.
using UnityEngine;

/// <summary>
/// The items a character wears, one per slot, shown at its InvAttachmentPoints.
/// </summary>

public class InvEquipment : MonoBehaviour
{
	[SerializeField] InvGameItem[] mItems;

	InvAttachmentPoint[] mAttachments;

	/// <summary>
	/// Puts the item in the slot and returns the one it held. An item made for another slot is
	/// refused: it is returned and nothing changes.
	/// </summary>

	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem baseItem = (item != null) ? item.baseItem : null;

		if (slot != InvBaseItem.Slot.None)
		{
			if (baseItem != null && baseItem.slot != slot) return item;

			if (mItems == null) mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];

			InvGameItem prev = mItems[(int)slot - 1];
			mItems[(int)slot - 1] = item;

			if (mAttachments == null) mAttachments = GetComponentsInChildren<InvAttachmentPoint>();

			for (int i = 0, imax = mAttachments.Length; i < imax; ++i)
			{
				InvAttachmentPoint ip = mAttachments[i];

				if (ip != null && ip.slot == slot)
				{
					GameObject go = ip.Attach(baseItem != null ? baseItem.attachment : null);

					if (baseItem != null && go != null)
					{
						Renderer ren = go.GetComponent<Renderer>();
						if (ren != null && ren.material != null) ren.material.color = baseItem.color;
					}
				}
			}
			return prev;
		}
		else if (item != null)
		{
			Debug.LogWarning("Can't equip \"" + item.name + "\" because it doesn't specify an item slot");
		}
		return item;
	}

	/// <summary>
	/// Puts the item in its own slot and returns the one it replaced.
	/// </summary>

	public InvGameItem Equip (InvGameItem item)
	{
		if (item != null)
		{
			InvBaseItem baseItem = item.baseItem;
			if (baseItem != null) return Replace(baseItem.slot, item);
			else Debug.LogWarning("Can't resolve the item ID of " + item.baseItemID);
		}
		return item;
	}

	/// <summary>
	/// The item in that slot, or null.
	/// </summary>

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		if (slot != InvBaseItem.Slot.None)
		{
			int index = (int)slot - 1;
			if (mItems != null && index < mItems.Length) return mItems[index];
		}
		return null;
	}
}
