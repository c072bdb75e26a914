// Unity engine stand-in: scenes are not written, so loading one only records its name.
namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName;
		
		public static void LoadLevel(string name){ loadedLevelName = name; }
	}
}
