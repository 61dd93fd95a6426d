/*
 * Builds a flat 2x2 quad on the XZ plane whose UVs show one named sprite from an atlas. It scales
 * the object to match the sprite's width-to-height ratio. In the editor the quad is rebuilt every
 * Update; in play mode it is built once in Start, after which the component removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MySprite : MonoBehaviour {
	public UIAtlas atlas;
	public string spriteName;
	Mesh spriteMesh;
	
	/// <summary>
	/// Both branches build the mesh. Only play mode then removes the component, so Update's
	/// per-frame rebuild runs only in the editor.
	/// </summary>
	void Start () {
		
		if(!Application.isPlaying){
			ChangeSprite();
		}else{
			ChangeSprite();
			
			Destroy(this);
		}
		
	}
	
	void ChangeSprite(){
		
		UIAtlas.Sprite sprite = null;
			if(atlas != null){
				sprite = atlas.GetSprite(spriteName);
			}
			// With no atlas or an unknown sprite name, the existing mesh and scale are left as
			// they are.
			if(sprite != null){
				
				// One mesh is made and then rebuilt in place, so edit mode's Update adds none.
				if(spriteMesh == null){
					spriteMesh = new Mesh();
				}
				GetComponent<MeshFilter>().mesh = spriteMesh;
				Vector2[] newUV = new Vector2[4];
				Vector3[] newVertices = new Vector3[4];
				// Two triangles cover the four corners, and every normal points along +Y.
				int[] tempTriangles = {0,1,2, 1,3,2};
				Vector3[] normals = new Vector3[4];
				
				newVertices[0] = new Vector3( -1.0f, 0.0f,  1.0f);
				newVertices[1] = new Vector3(  1.0f, 0.0f,  1.0f);
				newVertices[2] = new Vector3( -1.0f, 0.0f, -1.0f);
				newVertices[3] = new Vector3(  1.0f, 0.0f, -1.0f);
				
				normals[0] = new Vector3(0, 1, 0);
				normals[1] = new Vector3(0, 1, 0);
				normals[2] = new Vector3(0, 1, 0);
				normals[3] = new Vector3(0, 1, 0);
				
				Rect t = sprite.inner;
				// The pixel rectangle is used only for its aspect ratio when scaling below.
				Rect pixelRect = NGUIMath.ConvertToPixels(t, renderer.sharedMaterial.mainTexture.width, renderer.sharedMaterial.mainTexture.height, true);
				
				
				// Vertex 2 (the -x, -z corner) takes the sprite rect's minimum corner, and vertex
				// 1 (+x, +z) takes its maximum, so the image lies upright along +z.
				newUV[2] = new Vector2(t.x, t.y);
				newUV[3] = new Vector2(t.width+ t.x, t.y);
				newUV[0] = new Vector2(t.x, t.height + t.y);
				newUV[1] = new Vector2(t.width+t.x, t.height+ t.y);
				
				spriteMesh.vertices = newVertices;
				spriteMesh.uv = newUV;
				spriteMesh.normals = normals;
				spriteMesh.triangles = tempTriangles;
				
				// Example: a 64x32 pixel sprite gives scale (64/32*0.9, 1, 0.9) = (1.8, 1, 0.9).
				transform.localScale = new Vector3(pixelRect.width/pixelRect.height * 0.9f, 1, 0.9f);
				
			}
	}
	
	void Update () {
		ChangeSprite();
	}
}
