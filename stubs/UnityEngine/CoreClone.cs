// Stand-in for Unity's Object.Instantiate: copies a GameObject tree and its components' serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	static class Cloner
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

		// The game clones components (a prefab's part): the copy is of the component's whole object.
		public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			// Passing a GameObject fails this cast with an InvalidCastException, unlike Unity's
			// Instantiate, which also clones whole GameObjects.
			GameObject src = ((Component)original).m_go;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool loading = Engine.s_loading;
			Engine.s_loading = true;
			GameObject root = Build(src, map);
			Engine.s_loading = loading;
			root.m_name = src.m_name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			if (!loading && root.activeInHierarchy) Engine.ActivationChanged(root, true);
			return (Object)map[original];
		}

		static GameObject Build(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.m_name);
			go.m_active = src.m_active;
			go.tag = src.tag;
			go.layer = src.layer;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.m_comps)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			foreach (Transform ch in src.transform.m_children)
			{
				GameObject cg = Build(ch.m_go, map);
				cg.transform.m_parent = go.transform;
				go.transform.m_children.Add(cg.transform);
			}
			return go;
		}

		// Engine-side classes keep all their state; game classes copy what Unity serializes.
		static bool EngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || EngineType(t)
				|| (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && (t.IsValueType || t.Namespace != "System.Collections"));
		}

		static FieldInfo[] Fields(Type t)
		{
			FieldInfo[] fs;
			if (s_fields.TryGetValue(t, out fs)) return fs;
			var list = new List<FieldInfo>();
			for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
			{
				if (b == typeof(Object) || b == typeof(Component) || b == typeof(Behaviour) || b == typeof(MonoBehaviour)) continue;
				bool eng = EngineType(b);
				foreach (FieldInfo f in b.GetFields(All))
				{
					if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!eng && (f.IsInitOnly || !Serializable(f.FieldType) || !(f.IsPublic || f.GetCustomAttributes(false).Any(a => a.GetType().Name == "SerializeField")))) continue;
					if (b == typeof(Transform) && (f.Name == "m_parent" || f.Name == "m_children")) continue;
					list.Add(f);
				}
			}
			return s_fields[t] = list.ToArray();
		}

		static void CopyFields(object from, object to, Type t, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Fields(t)) f.SetValue(to, CopyValue(f.GetValue(from), map));
			if (from is Behaviour) ((Behaviour)to).m_enabled = ((Behaviour)from).m_enabled;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			// A null list, array or serializable class field stays null in the copy, whereas
			// Unity's serializer would give an empty list or array or a new instance.
			if (v == null || v is string || v.GetType().IsValueType) return v;
			object done;
			if (v is Object) return map.TryGetValue(v, out done) ? done : v;
			// A plain object or list reached through two fields stays shared in the copy, whereas
			// Unity's serializer gives each field its own copy.
			if (map.TryGetValue(v, out done)) return done;
			Type t = v.GetType();
			if (v is Array)
			{
				var a = (Array)v;
				var r = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = r;
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map), i);
				return r;
			}
			if (t.IsGenericType && (v is IList || v is IDictionary) && t.Namespace == "System.Collections.Generic")
			{
				object r = Activator.CreateInstance(t);
				map[v] = r;
				if (v is IList) foreach (object e in (IList)v) ((IList)r).Add(CopyValue(e, map));
				else foreach (DictionaryEntry e in (IDictionary)v) ((IDictionary)r)[e.Key] = CopyValue(e.Value, map);
				return r;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) || EngineType(t)) return CopyPlain(v, map);
			return v;
		}

		static object CopyPlain(object v, Dictionary<object, object> map)
		{
			Type t = v.GetType();
			object r = RuntimeHelpers.GetUninitializedObject(t);
			map[v] = r;
			for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
				foreach (FieldInfo f in b.GetFields(All))
					if (!f.IsLiteral) f.SetValue(r, CopyValue(f.GetValue(v), map));
			return r;
		}
	}
}
