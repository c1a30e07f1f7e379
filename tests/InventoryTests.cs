/*
 * Loads the Inventory scene and checks the equipment component of the Orc object, the backpack
 * storage and the hand transforms, which show a clone of the equipped item's prefab. Clicks on
 * slot names pick up, drop and swap items. Held returns the name of a hand's first child, or null
 * for an empty hand.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	static InvEquipment Equipment()
	{
		return GameObject.Find("Orc").GetComponent<InvEquipment>();
	}

	static string Held(string hand)
	{
		Transform t = GameObject.Find("Orc/" + hand).transform;
		return t.childCount == 0 ? null : t.GetChild(0).name;
	}

	static string Name(InvGameItem item)
	{
		return item == null ? null : item.baseItem.name;
	}

	[Fact]
	public void EquipItemsEquipsItsItemsAndTheHandsShowTheirPrefabs()
	{
		World.Start();

		World.Do("load Inventory");

		InvEquipment eq = Equipment();
		Assert.Equal("Sword", Name(eq.GetItem(InvBaseItem.Slot.Weapon)));
		Assert.Equal("Buckler", Name(eq.GetItem(InvBaseItem.Slot.Shield)));
		Assert.Equal("Chain Mail", Name(eq.GetItem(InvBaseItem.Slot.Body)));
		Assert.Equal("Boots", Name(eq.GetItem(InvBaseItem.Slot.Boots)));
		// The starting-items component is gone once it has equipped its items.
		Assert.Null(eq.GetComponent<EquipItems>());
		Assert.Equal("Sword(Clone)", Held("Right Hand"));
		Assert.Equal("Buckler(Clone)", Held("Left Hand"));
		Assert.Equal(eq.GetItem(InvBaseItem.Slot.Weapon).name, GameObject.Find("Equipment/Weapon/Label").GetComponent<UILabel>().text);
	}

	[Fact]
	public void EquipRandomItemEquipsADatabaseItemInItsSlot()
	{
		World.Start();
		World.Do("load Inventory");
		InvEquipment eq = Equipment();
		List<InvBaseItem> items = InvDatabase.list[0].items;

		for (int n = 0; n < 6; n++)
		{
			InvGameItem[] before = new InvGameItem[8];
			// Slots 1 to 7 are compared; index 0 of the array is left unused.
			for (int s = 1; s < 8; s++)
			{
				before[s] = eq.GetItem((InvBaseItem.Slot)s);
			}
			World.Do("click Equip Random Item");
			int changed = 0;
			for (int s = 1; s < 8; s++)
			{
				InvGameItem now = eq.GetItem((InvBaseItem.Slot)s);
				if (now != before[s])
				{
					changed++;
					Assert.Same(items[now.baseItemID], now.baseItem);
					Assert.Equal((InvBaseItem.Slot)s, now.baseItem.slot);
				}
			}
			// Each click changes exactly one slot, to an item from database list 0 whose slot
			// matches; six rounds repeat the check on random picks.
			Assert.Equal(1, changed);
		}
		InvBaseItem weapon = eq.GetItem(InvBaseItem.Slot.Weapon).baseItem;
		Assert.Equal(weapon.name + "(Clone)", Held("Right Hand"));
	}

	[Fact]
	public void SlotsSwapItemsAndTheHandFollowsTheWeaponSlot()
	{
		World.Start();
		World.Do("load Inventory");
		InvEquipment eq = Equipment();
		UIItemStorage bag = GameObject.Find("Backpack").GetComponent<UIItemStorage>();

		World.Do("click Weapon", "click Slot0");
		Assert.Null(eq.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Null(Held("Right Hand"));
		Assert.Equal("Sword", Name(bag.GetItem(0)));
		Assert.Contains("Sword", GameObject.Find("Slot0/Label").GetComponent<UILabel>().text);

		// A random item may land in another slot, so clicks repeat, at most 100 times, until a
		// weapon is equipped again.
		for (int n = 0; n < 100 && eq.GetItem(InvBaseItem.Slot.Weapon) == null; n++)
		{
			World.Do("click Equip Random Item");
		}
		InvGameItem other = eq.GetItem(InvBaseItem.Slot.Weapon);
		Assert.NotNull(other);
		// With the sword picked up from Slot0, clicking Weapon swaps it with the equipped weapon,
		// and clicking Slot0 drops that weapon into the bag.
		World.Do("click Slot0", "click Weapon", "click Slot0");

		Assert.Equal("Sword", Name(eq.GetItem(InvBaseItem.Slot.Weapon)));
		Assert.Same(other, bag.GetItem(0));
		Assert.Equal("Sword(Clone)", Held("Right Hand"));
	}

	[Fact]
	public void AnEquipmentSlotRefusesAnItemOfAnotherSlot()
	{
		World.Start();
		World.Do("load Inventory");
		InvEquipment eq = Equipment();
		InvGameItem shield = eq.GetItem(InvBaseItem.Slot.Shield);

		// Clicking Shield while holding the sword leaves the shield in place and the sword still
		// held; Slot1 then drops the sword into the bag.
		World.Do("click Weapon", "click Shield");
		Assert.Same(shield, eq.GetItem(InvBaseItem.Slot.Shield));
		World.Do("click Slot1");

		Assert.Equal("Sword", Name(GameObject.Find("Backpack").GetComponent<UIItemStorage>().GetItem(1)));
		Assert.Equal("Buckler(Clone)", Held("Left Hand"));
	}

	[Fact]
	public void TheCharacterCameraFitsTheEquipmentWindow()
	{
		World.Start();

		World.Do("load Inventory");

		Camera cam = GameObject.Find("Character Camera").GetComponent<Camera>();
		Assert.Equal(0.1875f, cam.rect.x, 4);
		Assert.Equal(0.125f, cam.rect.y, 4);
		Assert.Equal(0.25f, cam.rect.width, 4);
		Assert.Equal(0.75f, cam.rect.height, 4);
		Assert.Equal(1.5f, cam.orthographicSize, 4);
	}
}
