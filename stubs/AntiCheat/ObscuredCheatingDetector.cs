// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredCheatingDetector: calls back once when an obscured value is found altered.
using System;

namespace CodeStage.AntiCheat.Detectors
{
	public partial class ObscuredCheatingDetector
	{
		static Action detectionCallback;
		public static bool IsRunning { get; private set; }

		public static void StartDetection(Action callback)
		{
			detectionCallback = callback;
			IsRunning = true;
		}

		public static void StopDetection()
		{
			detectionCallback = null;
			IsRunning = false;
		}

		/// Raised by the obscured types when a value fails its check; the detector then stops, as the real one does.
		internal static void OnCheatingDetected()
		{
			if (!IsRunning) return;
			Action callback = detectionCallback;
			StopDetection();
			if (callback != null) callback();
		}
	}
}
