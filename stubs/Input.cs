// Unity engine stand-in: the device's tilt and the keys held, both set by the host.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		public static Vector3 acceleration;
		public static HashSet<string> keysHeld = new HashSet<string>();
		
		public static bool GetKey(string name){ return keysHeld.Contains(name); }
	}
}
