// Unity engine stand-in: a sound, known by its name.
namespace UnityEngine {
	public class AudioClip : Object {
	}
}
