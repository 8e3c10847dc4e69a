using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Effects/PolygonImage", 16), RequireComponent(typeof(Image))]
	public class PolygonImage : BaseMeshEffect
	{
		protected PolygonImage()
		{
		}

		public override void ModifyMesh(VertexHelper vh)
		{
			Image image = GetComponent<Image>();

			// can only tesselate Simple sliced sprite images
			if (image.type != Image.Type.Simple)
			{
				return;
			}

			Sprite sprite = image.overrideSprite;

			// no need to tesselate a quad
			if (sprite == null || sprite.triangles.Length == 6)
			{
				return;
			}

			if (vh.currentVertCount != 4){
				return;	
			}

			UIVertex v;

			// get the bounds of the image
			v = new UIVertex();
			vh.PopulateUIVertex(ref v, 0);
			Vector2 min = v.position;
			vh.PopulateUIVertex(ref v, 2);
			Vector2 max = v.position;

			// create new verts based on the uv map
			List<UIVertex> verts = new List<UIVertex>(sprite.vertices.Length);
			Vector2 center = sprite.bounds.center;
			Vector2 scale = new Vector2(1.0f/sprite.bounds.size.x, 1.0f/sprite.bounds.size.y);
			
			for (int i = 0; i < sprite.vertices.Length; i++){
				v = new UIVertex();
				float xRatio = (sprite.vertices[i].x-center.x)*scale.x + 0.5f;
				float yRatio = (sprite.vertices[i].y-center.y)*scale.y + 0.5f;
				v.position = new Vector2(Mathf.Lerp(min.x, max.x, xRatio), Mathf.Lerp(min.y, max.y, yRatio));
				v.color = image.color;
				v.uv0 = sprite.uv[i];
				verts.Add(v);
			}

			// create the triangles
			List<int> tris = new List<int>(sprite.triangles.Length);
			for (int i = 0; i < sprite.triangles.Length; i++){
				tris.Add((int)sprite.triangles[i]);
			}

			// update the mesh
			vh.Clear();
			vh.AddUIVertexStream(verts, tris);

		}
	}
}
