// Stands in for UnityEngine's inspector/editor attributes, and the UnityEngine.Serialization namespace that a script names.
using System;

namespace UnityEngine
{
	public class HideInInspector : Attribute {}
	public class SerializeField : Attribute {}
	public class ExecuteInEditMode : Attribute {}
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName, int order) {}
	}
}

// LetterSpacing's using names it; the script uses nothing in it.
namespace UnityEngine.Serialization {}
