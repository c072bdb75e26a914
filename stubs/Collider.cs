// Unity engine stand-in: a physics shape; the host passes one to Engine.Trigger.
namespace UnityEngine {
	public class Collider : Component {
	}
}
