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
		// Nothing draws here, so there is no mesh to rebuild.
		public virtual void SetVerticesDirty() { }
	}

	public abstract partial class MaskableGraphic : Graphic {}

	public partial class Text : MaskableGraphic
	{
		string _text = "";
		public string text { get { return _text; } set { _text = value ?? ""; } }
		public int fontSize = 14; public TextAnchor alignment;
	}

	public partial class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public abstract partial class BaseVertexEffect : UIBehaviour
	{
		public Graphic graphic { get { return GetComponent<Graphic>(); } }
		public abstract void ModifyVertices(List<UIVertex> verts);
	}
}
