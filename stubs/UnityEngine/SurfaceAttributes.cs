// Stands in for UnityEngine's inspector/editor attributes and UnityEngine.Serialization.FormerlySerializedAs.
using System;

namespace UnityEngine
{
	public class HideInInspector : Attribute {}
	public class SerializeField : Attribute {}
	public class ExecuteInEditMode : Attribute {}
	public class AddComponentMenu : Attribute
	{
		public string componentMenu; public int componentOrder;
		public AddComponentMenu(string menuName) { componentMenu = menuName; }
		public AddComponentMenu(string menuName, int order) { componentMenu = menuName; componentOrder = order; }
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class FormerlySerializedAsAttribute : Attribute
	{
		public string oldName;
		public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
	}
}
