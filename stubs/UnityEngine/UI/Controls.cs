// Stands in for UnityEngine.UI's controls (Selectable, Button, Toggle, Slider, InputField, ScrollRect) kept as data; their events fire as Unity's do.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public partial class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public partial class Button : Selectable
	{
		public partial class ButtonClickedEvent : UnityEvent {}
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		// A tap on the button, as the host gives it.
		public void Press() { if (IsActive() && interactable) onClick.Invoke(); }
	}

	public partial class Toggle : Selectable
	{
		public partial class ToggleEvent : UnityEvent<bool> {}
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool _isOn;
		public bool isOn { get { return _isOn; } set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); } }
	}

	public partial class Slider : Selectable
	{
		public partial class SliderEvent : UnityEvent<float> {}
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue = 0f, maxValue = 1f;
		float _value;
		public float value
		{
			get { return _value; }
			set { float v = Mathf.Clamp(value, minValue, maxValue); if (_value == v) return; _value = v; onValueChanged.Invoke(v); }
		}
	}

	public partial class InputField : Selectable
	{
		string _text = "";
		public string text { get { return _text; } set { _text = value ?? ""; } }
	}

	public partial class ScrollRect : UIBehaviour {}
}
