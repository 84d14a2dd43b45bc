// Stands in for Unity's audio: AudioClip and AudioSource keep their settings and play nothing.
namespace UnityEngine
{
	public partial class AudioClip : Object { public float length; }

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip; public bool loop;
		float _volume = 1f, startedAt; bool playing;
		public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }
		// Nothing sounds: a clip counts as playing for its length in real time (placeholder clips are 0 long), or until Stop when looping.
		public bool isPlaying { get { return playing && clip != null && isActiveAndEnabled && (loop || Time.unscaledTime - startedAt < clip.length); } }
		public void Play() { playing = true; startedAt = Time.unscaledTime; }
		public void Stop() { playing = false; }
	}
}
