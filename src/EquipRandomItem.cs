using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script demonstrates how you can create an equipment item from its base item ID and change its quality.
/// The script picks a random possible item and equips it using the equipment component specified on click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Does nothing without a target or when the first database list is empty.
		if (equipment == null) return;

		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Create an example equipment item
		int qualityMax = (int)InvGameItem.Quality._LastDoNotUse;
		// The random list index also serves as the item ID. The quality draw ranges over 0 to 11.
		int iid = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[iid];
		InvGameItem item = new InvGameItem(iid, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityMax);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
