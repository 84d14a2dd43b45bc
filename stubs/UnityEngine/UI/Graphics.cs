// Stands in for UnityEngine.UI's graphics (UIBehaviour, Graphic, MaskableGraphic, Text, Image) and the vertex-effect hook (BaseVertexEffect, UIVertex).
using System.Collections.Generic;

namespace UnityEngine
{
	public partial struct UIVertex { public Vector3 position; }
}

namespace UnityEngine.EventSystems
{
	public abstract partial class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract partial class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		List<UIVertex> mesh;

		public virtual void SetVerticesDirty() { mesh = null; }

		// The vertices this graphic would draw, after every BaseVertexEffect on its object has modified them.
		public List<UIVertex> vertices
		{
			get
			{
				if (mesh != null) return mesh;
				mesh = new List<UIVertex>();
				OnFillVertices(mesh);
				foreach (var effect in GetComponents<BaseVertexEffect>()) effect.ModifyVertices(mesh);
				return mesh;
			}
		}

		// One unit quad by default; Text makes one quad a character.
		protected virtual void OnFillVertices(List<UIVertex> verts) { AddQuad(verts, 0, 0, 1, 1); }

		protected static void AddQuad(List<UIVertex> verts, float x, float y, float w, float h)
		{
			verts.Add(new UIVertex { position = new Vector3(x, y, 0) });
			verts.Add(new UIVertex { position = new Vector3(x, y + h, 0) });
			verts.Add(new UIVertex { position = new Vector3(x + w, y + h, 0) });
			verts.Add(new UIVertex { position = new Vector3(x + w, y, 0) });
		}
	}

	public abstract partial class MaskableGraphic : Graphic {}

	public partial class Text : MaskableGraphic
	{
		string _text = "";
		public string text { get { return _text; } set { _text = value ?? ""; SetVerticesDirty(); } }
		public int fontSize = 14; public TextAnchor alignment;

		// Monospaced layout: each character, each newline too, is a fontSize square; lines go down by fontSize.
		protected override void OnFillVertices(List<UIVertex> verts)
		{
			string[] lines = _text.Split('\n');
			for (int l = 0; l < lines.Length; l++)
			{
				for (int i = 0; i < lines[l].Length; i++) AddQuad(verts, i * fontSize, -l * fontSize, fontSize, fontSize);
				if (l < lines.Length - 1) AddQuad(verts, lines[l].Length * fontSize, -l * fontSize, 0, fontSize);
			}
		}
	}

	public partial class Image : MaskableGraphic
	{
		public Sprite sprite;
		float _fillAmount = 1f;
		public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
	}

	public abstract partial class BaseVertexEffect : UIBehaviour
	{
		public Graphic graphic { get { return GetComponent<Graphic>(); } }
		public abstract void ModifyVertices(List<UIVertex> verts);
		protected virtual void OnEnable() { if (graphic != null) graphic.SetVerticesDirty(); }
		protected virtual void OnDisable() { if (graphic != null) graphic.SetVerticesDirty(); }
	}
}
