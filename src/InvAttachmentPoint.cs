using UnityEngine;

/// <summary>
/// This script should be attached to various points on a character where you want to attach equipment.
/// For example: left hand, right hand, etc.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	/// <summary>
	/// Which equipment slot will be attached here.
	/// </summary>

	public InvBaseItem.Slot slot;

	/// <summary>
	/// The prefab being attacheds.
	/// </summary>

	GameObject mPrefab;

	/// <summary>
	/// Game object created for the item.
	/// </summary>

	GameObject mChild;

	/// <summary>
	/// Attach the specified item prefab to this attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the existing instance and returns it. Passing null
		// removes the current instance.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// Delete the existing instance
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				// Create the new item and activate it
				Transform myTrans = transform;
				mChild = Instantiate(mPrefab, myTrans.position, myTrans.rotation) as GameObject;
				Transform t = mChild.transform;
				// Parenting keeps world values, so local values are reset to sit the model exactly
				// on this point.
				t.parent = myTrans;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
