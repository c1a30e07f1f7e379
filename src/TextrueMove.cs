using UnityEngine;

public class TextrueMove : MonoBehaviour {
	public float t;
	public Material mat;
	public float u = -0.002f;
	public float v = -0.005f;
	public float scale = 1;
	Vector2 os = new Vector2(0, 0);
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
        if (t > 0.01)
        {
			 
            // Scaling the time gathered in t by 60 makes u and v per-1/60-second steps. For example,
            // u=-0.002 with scale 1 moves -0.12 per second.
            os = new Vector2 (os.x + u * scale * t * 60, os.y + v * scale * t * 60);
             mat.SetTextureOffset ("_MainTex", os);
			 t = 0;
        }
	}
}
