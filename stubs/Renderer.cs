// Unity engine stand-in: draws a GameObject; here only whether it is shown.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}
}
