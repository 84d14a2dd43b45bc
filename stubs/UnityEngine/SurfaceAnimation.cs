// Stands in for Unity's Animator, AnimatorStateInfo and legacy Animation: the Animator keeps its parameters; clips are art and are not here, so nothing plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial struct AnimatorStateInfo {}

	public partial class Animator : Behaviour
	{
		public float speed = 1f;
		// Triggers are bool parameters that stay set (no state machine here consumes them).
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters[name] = false; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
	}

	public partial class Animation : Behaviour
	{
		public bool Play() { return true; }
	}
}
