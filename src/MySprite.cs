/*
 * Builds a flat quad textured with a named atlas sprite and scales it to the sprite's aspect
 * ratio. In the editor it rebuilds every Update, so edits show at once. At play time it builds
 * once in Start and then removes this component.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MySprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;
	
	void Start()
	{
		if(!Application.isPlaying) 
		{
			ChangeSprite();
		}
		else
		{
			ChangeSprite();
			Destroy(this);
		}
	}
	/**
	 * 修改当前面片
	 */
	void ChangeSprite()
	{
		// When the atlas is missing or has no sprite by this name, nothing is rebuilt and the
		// current mesh stays.
		UIAtlas.Sprite sprite = null;
		if(atlas != null) 
		{
			sprite = atlas.GetSprite(spriteName);
		}
		
		if(sprite != null) 
		{
			Mesh mesh=new Mesh();
			GetComponent<MeshFilter>().mesh=mesh;
			Vector2[] uv=new Vector2[4];
			Vector3[] va=new Vector3[4];
	        // Two triangles, 0-1-2 and 1-3-2, cover a quad spanning -1..1 on X and Z and facing
	        // +Y.
	        int[] ia={0,1,2,1,3,2};
			Vector3[] na=new Vector3[4];
			va[0]=new Vector3(-1,0,1);
			va[1]=new Vector3(1,0,1);
			va[2]=new Vector3(-1,0,-1);
			va[3]=new Vector3(1,0,-1);
			
			na[0]=  new Vector3(0,1,0);
			na[1]=  new Vector3(0,1,0);
			na[2]=  new Vector3(0,1,0);
			na[3]=  new Vector3(0,1,0);
			var inner = sprite.inner;//使用原大小　（去间隙）
			var pixOffset = NGUIMath.ConvertToPixels(inner,renderer.sharedMaterial.mainTexture.width,renderer.sharedMaterial.mainTexture.height,true);
		   	uv[2] =new Vector2(inner.x, inner.y);
		   	uv[3] =new Vector2(inner.width+inner.x, inner.y);
		  	// The vertices at z +1 take the top edge of the inner rect, and those at z -1 take the
		  	// bottom edge.
		  	uv[0] =new Vector2(inner.x, inner.height+inner.y);
		   	uv[1] =new Vector2(inner.width+inner.x, inner.height+inner.y);
		
			mesh.vertices=va;
			mesh.uv=uv;
			mesh.normals=na;
			mesh.triangles=ia;
			// Keeps the pixel aspect. For example, a 64x32 sprite gets an X scale of 2*0.9 = 1.8
			// against a Z scale of 0.9.
			transform.localScale = new Vector3(pixOffset.width / pixOffset.height*0.9f, 1, 0.9f);
		}
	}
	
	void Update ()
	{
		ChangeSprite();
	}
}
