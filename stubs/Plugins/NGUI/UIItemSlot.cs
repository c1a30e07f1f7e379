// Replacement for NGUI's inventory example UIItemSlot: called members only (no cursor icon or tooltip).
using UnityEngine;

/// <summary>
/// A slot showing one item. Click or drag takes its item up; click or drop on a slot puts the
/// held item there, taking up whatever the slot held.
/// </summary>

public abstract class UIItemSlot : MonoBehaviour
{
	public UISprite icon;
	public UILabel label;
	public AudioClip grabSound;
	public AudioClip placeSound;
	public AudioClip errorSound;

	InvGameItem mItem;
	string mText = "";

	static InvGameItem mDraggedItem;

	/// <summary>
	/// The item the slot shows.
	/// </summary>

	abstract protected InvGameItem observedItem { get; }

	/// <summary>
	/// Puts the item in the slot and returns the one it replaced.
	/// </summary>

	abstract protected InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		if (mDraggedItem != null)
		{
			OnDrop(null);
		}
		else if (mItem != null)
		{
			mDraggedItem = Replace(null);
			if (mDraggedItem != null) NGUITools.PlaySound(grabSound);
		}
	}

	void OnDrag (Vector2 delta)
	{
		if (mDraggedItem == null && mItem != null)
		{
			mDraggedItem = Replace(null);
			NGUITools.PlaySound(grabSound);
		}
	}

	void OnDrop (GameObject go)
	{
		InvGameItem item = Replace(mDraggedItem);

		if (mDraggedItem == item) NGUITools.PlaySound(errorSound);
		else if (item != null) NGUITools.PlaySound(grabSound);
		else NGUITools.PlaySound(placeSound);

		mDraggedItem = item;
	}

	void Update ()
	{
		InvGameItem i = observedItem;

		if (mItem != i)
		{
			mItem = i;
			InvBaseItem baseItem = (i != null) ? i.baseItem : null;

			if (label != null)
			{
				string itemName = (i != null) ? i.name : null;
				if (string.IsNullOrEmpty(mText)) mText = label.text;
				label.text = (itemName != null) ? itemName : mText;
			}

			if (icon != null)
			{
				if (baseItem == null || string.IsNullOrEmpty(baseItem.iconName))
				{
					icon.enabled = false;
				}
				else
				{
					icon.spriteName = baseItem.iconName;
					icon.enabled = true;
				}
			}
		}
	}
}
