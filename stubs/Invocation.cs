// Unity engine stand-in: one call scheduled by MonoBehaviour.InvokeRepeating.
namespace UnityEngine {
	public class Invocation {
		public MonoBehaviour target;
		public string method;
		public float next;
		public float rate;
	}
}
