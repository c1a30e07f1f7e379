/*
 * Extends a track of pieces under this object each time a TriggerEnter message arrives, such as
 * the one Collision sends. It uses the cycle1 pieces in order first, then random cycle2 pieces,
 * placing each at the running currentLength along local z. When cycle1 is used up and cycle2 is
 * empty, it stops the Control scroller instead.
 */
using UnityEngine;
[System.Serializable]
public class Cycle{
	public Transform obj;
	public float length;
}
public class GeomorphicCycle : MonoBehaviour {
	
	public Cycle[] cycle1;
	public Cycle[] cycle2;
	public float currentLength;
	private int cycle1Index;
	private int cycle2Index;
	private Transform gameObj;
	
	void TriggerEnter(){
        if (cycle1Index < cycle1.Length) {
            currentLength += cycle1[cycle1Index].length; 
            gameObj = Instantiate(cycle1[cycle1Index].obj) as Transform; 
            gameObj.parent = transform; 
            gameObj.localPosition = new Vector3(0, 0, currentLength);
            gameObj.localScale = Vector3.one;
            cycle1Index++;
        }
        else if (cycle2.Length == 0) {
            UIManager.UIManagerScript.controlScript.moveSpeed = 0;
        }
        else {
            cycle2Index = Random.Range(0, cycle2.Length);
			// Random pieces overlap the previous one by one unit. For example, if cycle1 lengths
			// 20 and 30 put pieces at z 20 and 50, a cycle2 piece of length 25 lands at 74.
			currentLength += cycle2[cycle2Index].length -1;
        	gameObj = Instantiate(cycle2[cycle2Index].obj) as Transform;
			gameObj.parent = transform;
			gameObj.localPosition = new Vector3(0, 0, currentLength);
			gameObj.localScale = Vector3.one;
        }
	}
}
