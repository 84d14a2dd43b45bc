// Stands in for UnityEngine.Events: UnityEvent, UnityEvent<T>, UnityAction, UnityAction<T>.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase<A> where A : System.Delegate
	{
		protected readonly List<A> listeners = new List<A>();
		public void AddListener(A call) { listeners.Add(call); }
		public void RemoveListener(A call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
	}

	public class UnityEvent : UnityEventBase<UnityAction>
	{
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
	}

	public abstract class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
	{
		public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
	}
}
