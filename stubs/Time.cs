// Unity engine stand-in: scaled time, advanced by Engine.Frame.
namespace UnityEngine {
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}
}
