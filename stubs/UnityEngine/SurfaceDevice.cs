// Stands in for Unity's device side: Camera, Screen, SleepTimeout, SystemInfo, Handheld and AndroidJavaClass (a phone with no rooting found).
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		static Camera _main;
		public float orthographicSize = 5f;
		// The camera tagged MainCamera, made on first use when the scene has none.
		public static Camera main
		{
			get
			{
				if (_main != null) return _main;
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				if (go != null) _main = go.GetComponent<Camera>();
				if (_main == null) { go = new GameObject("Main Camera"); go.tag = "MainCamera"; _main = go.AddComponent<Camera>(); }
				return _main;
			}
		}
		// An orthographic camera: the screen's height spans 2 * orthographicSize world units around the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float k = 2f * orthographicSize / Screen.height; Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
		}
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static partial class Screen
	{
		public static int width = 720, height = 1280;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static partial class SystemInfo
	{
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1 }

	public static partial class Handheld
	{
		static AndroidActivityIndicatorStyle style = AndroidActivityIndicatorStyle.DontShow;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle s) { style = s; }
		public static void StartActivityIndicator() { Debug.Log("Handheld: activity indicator shown (" + style + ")"); }
		public static void StopActivityIndicator() { Debug.Log("Handheld: activity indicator hidden"); }
	}

	// No Java here: every native call answers its type's default, so the rooting check finds none.
	public partial class AndroidJavaClass : System.IDisposable
	{
		public AndroidJavaClass(string className) { }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public void Dispose() { }
	}
}
