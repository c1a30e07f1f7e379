/*
 * Plays a sprite-sheet animation by moving a material's texture window across an h-by-l grid of
 * frames every 0.08 seconds.
 */
using UnityEngine;

public class SequenceMap : MonoBehaviour {
	
	public int h;
    public int l;
    public Material material;
	float t;
	int index;
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		if (t > 0.08f)
		{
			t = 0;
			index++;
			if (index > h * l - 1)
			{
				index = 0;
			}
			Vector2 size = new Vector2 (1.0f / h, 1.0f / l);
			int c = index % h;
			int r = index / h;
			// Rows count down from the top: with l = 4, row 0 sits at y offset 1 - 0.25 - 0 =
			// 0.75.
			Vector2 offset = new Vector2 (c * size.x, 1.0f - size.y - r * size.y);
			material.SetTextureOffset ("_MainTex", offset);
			material.SetTextureScale ("_MainTex", size);
		}
	}
}
