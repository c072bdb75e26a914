// Unity engine stand-in: a script component. Engine runs its Awake, Start, Update and the
// calls that InvokeRepeating schedules.
namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal bool started;
		
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		
		public void InvokeRepeating(string methodName, float time, float repeatRate){
			Engine.invocations.Add(new Invocation { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
		
		public void CancelInvoke(string methodName){
			Engine.invocations.RemoveAll(i => i.target == this && i.method == methodName);
		}
	}
}
