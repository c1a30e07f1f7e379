// Replacement for NGUI's inventory example UIItemStorage: called members only.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A bag of maxItemCount item places. At start it lays out a UIStorageSlot from template for each.
/// </summary>

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	public int maxRows = 4;
	public int maxColumns = 4;
	public GameObject template;
	public int spacing = 128;
	public int padding = 10;

	List<InvGameItem> mItems = new List<InvGameItem>();

	/// <summary>
	/// The item places, maxItemCount of them (empty ones are null).
	/// </summary>

	public List<InvGameItem> items { get { while (mItems.Count < maxItemCount) mItems.Add(null); return mItems; } }

	/// <summary>
	/// The item at that place, or null.
	/// </summary>

	public InvGameItem GetItem (int slot) { return (slot >= 0 && slot < items.Count) ? mItems[slot] : null; }

	/// <summary>
	/// Puts the item at that place and returns the one it held; out of range, the item comes back.
	/// </summary>

	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot >= 0 && slot < maxItemCount)
		{
			InvGameItem prev = items[slot];
			mItems[slot] = item;
			return prev;
		}
		return item;
	}

	void Start ()
	{
		if (template != null)
		{
			int count = 0;

			for (int y = 0; y < maxRows; ++y)
			{
				for (int x = 0; x < maxColumns; ++x)
				{
					GameObject go = Instantiate(template) as GameObject;
					Transform t = go.transform;
					t.parent = transform;
					t.localPosition = new Vector3(padding + (x + 0.5f) * spacing, -padding - (y + 0.5f) * spacing, 0f);
					t.localRotation = Quaternion.identity;
					t.localScale = Vector3.one;

					UIStorageSlot slot = go.GetComponent<UIStorageSlot>();

					if (slot != null)
					{
						slot.storage = this;
						slot.slot = count;
					}

					if (++count >= maxItemCount) return;
				}
			}
		}
	}
}
