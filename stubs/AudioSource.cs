// Unity engine stand-in: no sound is made; PlayClipAtPoint lists the clip's name in
// Engine.played for the host to show.
namespace UnityEngine {
	public class AudioSource : Component {
		public bool mute;
		
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position){ Engine.played.Add(clip.name); }
	}
}
