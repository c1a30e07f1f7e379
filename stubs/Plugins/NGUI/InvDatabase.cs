// Replacement for NGUI's inventory example InvDatabase: called members only.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A list of base items; every enabled database is searched by FindByID.
/// </summary>

public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> mActive = new List<InvDatabase>();

	/// <summary>
	/// The enabled databases, in the order they were enabled.
	/// </summary>

	static public InvDatabase[] list
	{
		get
		{
			mActive.RemoveAll(delegate(InvDatabase db) { return db == null; });
			return mActive.ToArray();
		}
	}

	/// <summary>
	/// Database ID: the upper 16 bits of an item's full ID.
	/// </summary>

	public int databaseID = 0;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable () { if (!mActive.Contains(this)) mActive.Add(this); }

	void OnDisable () { mActive.Remove(this); }

	InvBaseItem GetItem (int id16)
	{
		for (int i = 0, imax = items.Count; i < imax; ++i)
		{
			InvBaseItem item = items[i];
			if (item != null && item.id16 == id16) return item;
		}
		return null;
	}

	static InvDatabase GetDatabase (int dbID)
	{
		InvDatabase[] dbs = list;

		for (int i = 0; i < dbs.Length; ++i)
		{
			if (dbs[i].databaseID == dbID) return dbs[i];
		}
		return null;
	}

	/// <summary>
	/// The base item of that full ID (database ID &lt;&lt; 16 | item ID), or null.
	/// </summary>

	static public InvBaseItem FindByID (int id32)
	{
		InvDatabase db = GetDatabase(id32 >> 16);
		return (db != null) ? db.GetItem(id32 & 0xFFFF) : null;
	}
}
