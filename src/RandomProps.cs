/*
 * Spawns one random prop from the pool at this position and removes itself. At level IDs up to 4,
 * the last two entries are excluded: for example, 8 entries allow indices 0 to 5, otherwise 0 to
 * 7.
 */
using UnityEngine;
public class RandomProps : MonoBehaviour {
    public GameObject[] propObj;
	// Use this for initialization
	void Start () {
        if (UIManager.curLevelID <= 4) {
            ObjectBuffer.InstantiateObject(propObj[Random.Range(0, propObj.Length - 2)], transform.position, Quaternion.identity);
        }
        else {
            ObjectBuffer.InstantiateObject(propObj[Random.Range(0, propObj.Length)], transform.position, Quaternion.identity);
        }
		Destroy(gameObject);
	}
}
