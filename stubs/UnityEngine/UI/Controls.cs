// Stands in for UnityEngine.UI's controls (Selectable, Toggle, Slider, InputField, ScrollRect) kept as data.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public partial class Selectable : UIBehaviour {}

	public partial class Toggle : Selectable
	{
		public bool isOn;
	}

	public partial class Slider : Selectable
	{
		public float value;
	}

	public partial class InputField : Selectable
	{
		string _text = "";
		public string text { get { return _text; } set { _text = value ?? ""; } }
	}

	public partial class ScrollRect : UIBehaviour {}
}
