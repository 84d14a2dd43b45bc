// Stands in for Unity's art assets and renderers: blank placeholders that keep what is set on them.
namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public partial class Texture : Object {}
	public partial class Texture2D : Texture {}
	public partial class Material : Object {}
	public partial class Font : Object { public Material material; }

	public partial struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	// A blank sprite: rect is its size in pixels, pivot its normalized pivot.
	public partial class Sprite : Object
	{
		public Rect rect; public Vector2 pivot; public float pixelsPerUnit = 100f;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { rect = rect, pivot = pivot }; }
	}

	public partial class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder, sortingLayerID;
		public string sortingLayerName = "Default";
		public Material material;
		// World-space box: a point at the object for renderers without a shape.
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
	public partial class SpriteRenderer : Renderer
	{
		public Sprite sprite; public Color color = Color.white;
		// The sprite's rect in world units, scaled by the object and placed by the sprite's pivot.
		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return base.bounds;
				Vector3 s = transform.lossyScale, p = transform.position;
				float w = sprite.rect.width / sprite.pixelsPerUnit * s.x, h = sprite.rect.height / sprite.pixelsPerUnit * s.y;
				Vector3 c = new Vector3(p.x + (0.5f - sprite.pivot.x) * w, p.y + (0.5f - sprite.pivot.y) * h, p.z);
				return new Bounds(c, new Vector3(Mathf.Abs(w), Mathf.Abs(h), 0f));
			}
		}
	}
	public partial class MeshRenderer : Renderer {}
	public partial class TextMesh : Component { public string text; public Font font; }
}
