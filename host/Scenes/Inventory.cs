/*
 * Builds the "Inventory" scene when the host loads it, in one pass. Item fills the database, and
 * each item's id is the database count at the moment it is added, so the order of the Item calls
 * fixes the ids that StartItems and EquipItems refer to. The equipment component on the character
 * is shared by every equipment slot and by the random-equip button. The character camera is placed
 * last, pointed at the two corner children of the equipment window.
 */
using UnityEngine;

/// <summary>
/// The scene "Inventory", NGUI's character example: an item database whose weapons and shield
/// carry prefabs, a character "Orc" (InvEquipment, EquipItems, attachment points in its hands),
/// a UI root with the equipment window (one UIEquipmentSlot a slot), the backpack (UIItemStorage
/// with eight UIStorageSlots), the "Equip Random Item" button and the character camera that
/// UIViewport fits into the equipment window.
/// </summary>
public static class InventoryScene
{
	public const string Name = "Inventory";

	/// <summary>Items equipped at start by EquipItems: sword, buckler, chain mail, boots.</summary>
	public static readonly int[] StartItems = { 0, 2, 3, 6 };

	public static void Register()
	{
		EngineHost.RegisterScene(Name, Build);
	}

	static void Build()
	{
		InvDatabase db = new GameObject("Item Database").AddComponent<InvDatabase>();
		db.databaseID = 0;
		Item(db, "Sword", InvBaseItem.Slot.Weapon, true);
		Item(db, "Axe", InvBaseItem.Slot.Weapon, true);
		Item(db, "Buckler", InvBaseItem.Slot.Shield, true);
		Item(db, "Chain Mail", InvBaseItem.Slot.Body, false);
		Item(db, "Pauldrons", InvBaseItem.Slot.Shoulders, false);
		Item(db, "Bracers", InvBaseItem.Slot.Bracers, false);
		Item(db, "Boots", InvBaseItem.Slot.Boots, false);
		Item(db, "Amulet", InvBaseItem.Slot.Trinket, false);

		GameObject orc = new GameObject("Orc");
		InvEquipment equipment = orc.AddComponent<InvEquipment>();
		// Cloned so EquipItems gets its own array, and changes to it never reach StartItems on a
		// later build.
		orc.AddComponent<EquipItems>().itemIDs = (int[])StartItems.Clone();
		InvAttachmentPoint right = Kit.Add<InvAttachmentPoint>(orc, "Right Hand");
		right.slot = InvBaseItem.Slot.Weapon;
		right.transform.localPosition = new Vector3(0.5f, 1f, 0f);
		InvAttachmentPoint left = Kit.Add<InvAttachmentPoint>(orc, "Left Hand");
		left.slot = InvBaseItem.Slot.Shield;
		left.transform.localPosition = new Vector3(-0.5f, 1f, 0f);

		GameObject root = new GameObject("UI Root (2D)");
		// Scaled so that Screen.height widget units fill the two world units that a size-1
		// orthographic camera shows; at 720 pixels the scale is 1/360.
		root.transform.localScale = Vector3.one * (2f / Screen.height);
		GameObject camGo = Kit.Child(root, "Camera");
		Camera uiCamera = camGo.AddComponent<Camera>();
		uiCamera.orthographic = true;
		uiCamera.orthographicSize = 1f;
		camGo.AddComponent<UICamera>();

		GameObject window = Kit.Child(camGo, "Equipment");
		// Walks the enum from Weapon up to, but not including, _LastDoNotUse, which assumes the
		// values in between are contiguous.
		for (InvBaseItem.Slot s = InvBaseItem.Slot.Weapon; s < InvBaseItem.Slot._LastDoNotUse; s++)
		{
			UIEquipmentSlot slot = Slot<UIEquipmentSlot>(window, s.ToString(), s.ToString());
			slot.equipment = equipment;
			slot.slot = s;
			// Each slot sits 50 units below the one before it.
			slot.transform.localPosition = new Vector3(-350f, 180f - 50f * (int)s, 0f);
		}
		Kit.Child(window, "Viewport Top Left").transform.localPosition = new Vector3(-250f, 180f, 0f);
		Kit.Child(window, "Viewport Bottom Right").transform.localPosition = new Vector3(-50f, -180f, 0f);

		GameObject bag = Kit.Child(camGo, "Backpack");
		UIItemStorage storage = bag.AddComponent<UIItemStorage>();
		storage.maxItemCount = 8;
		storage.maxRows = 2;
		storage.maxColumns = 4;
		for (int i = 0; i < storage.maxItemCount; i++)
		{
			UIStorageSlot slot = Slot<UIStorageSlot>(bag, "Slot" + i, "Empty");
			slot.storage = storage;
			slot.slot = i;
			// The hard-coded 4 matches maxColumns: i % 4 is the column and i / 4 the row, so i = 5
			// lands at (120, 30).
			slot.transform.localPosition = new Vector3(50f + 70f * (i % 4), 100f - 70f * (i / 4), 0f);
		}

		GameObject button = Kit.Child(camGo, "Equip Random Item");
		button.transform.localPosition = new Vector3(150f, -180f, 0f);
		button.AddComponent<BoxCollider>();
		button.AddComponent<EquipRandomItem>().equipment = equipment;
		Kit.Label(button, "Label", "Equip Random Item");

		GameObject charCam = new GameObject("Character Camera");
		charCam.transform.position = new Vector3(0f, 1f, -5f);
		charCam.AddComponent<Camera>().orthographic = true;
		UIViewport viewport = charCam.AddComponent<UIViewport>();
		viewport.sourceCamera = uiCamera;
		// Find only works if these names match the corner children created above; a mismatch
		// leaves the viewport corners null.
		viewport.topLeft = window.transform.Find("Viewport Top Left");
		viewport.bottomRight = window.transform.Find("Viewport Bottom Right");
		viewport.fullSize = 2f;
	}

	static void Item(InvDatabase db, string name, InvBaseItem.Slot slot, bool model)
	{
		InvBaseItem item = new InvBaseItem();
		// Read before Add, so ids run 0, 1, 2… in call order.
		item.id16 = db.items.Count;
		item.name = name;
		item.slot = slot;
		item.iconName = name;
		// The level range grows with the id: id 2 gives levels 11 to 20.
		item.minItemLevel = 1 + 5 * item.id16;
		item.maxItemLevel = 10 + 5 * item.id16;
		if (model)
		{
			// The cache key has an "Item " prefix while the object keeps the bare name, so a
			// rebuild reuses the model as long as it still exists.
			GameObject prefab = Kit.Prefab("Item " + name, delegate
			{
				GameObject go = EngineHost.NewPrefab(name);
				go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
				return go;
			});
			item.attachment = prefab;
		}
		db.items.Add(item);
	}

	/// <summary>A slot widget as the example holds it: collider, the slot script, an icon and a label.</summary>
	static T Slot<T>(GameObject parent, string name, string text) where T : UIItemSlot
	{
		GameObject go = Kit.Child(parent, name);
		go.AddComponent<BoxCollider>();
		T slot = go.AddComponent<T>();
		slot.icon = Kit.Sprite(go, "Icon", "");
		slot.label = Kit.Label(go, "Label", text);
		return slot;
	}
}
