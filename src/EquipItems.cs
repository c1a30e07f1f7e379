using UnityEngine;

/// <summary>
/// This script shows usage of the inventory structure's SetEquipment() function: it's possible to fill all equipment slots
/// with random equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// A null or empty list equips nothing, but the component is still removed.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Create an example equipment for the player
			InvEquipment equip = GetComponent<InvEquipment>();
			if (equip == null) equip = gameObject.AddComponent<InvEquipment>();
			// Integer Random.Range excludes the upper bound, so quality falls in 0 to 11.
			int max = (int)InvGameItem.Quality._LastDoNotUse;

			// Assign all items
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int iid = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(iid);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(iid, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, max);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equip.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + iid);
			}
		}
		// Removes only this component after one run; the InvEquipment stays.
		Destroy( this );
	}
}
