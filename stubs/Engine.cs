// Unity engine stand-in: the scene and the frame loop, which the host calls. Each frame runs
// Start once before a script's first Update, then Update, then the InvokeRepeating calls that
// are due. An exception in a script is written to the error stream and the loop goes on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Invocation> invocations = new List<Invocation>();
		public static List<GameObject> spawned = new List<GameObject>();
		public static List<string> played = new List<string>();
		
		public static void NewScene(){
			objects.Clear();
			invocations.Clear();
			spawned.Clear();
			played.Clear();
			Time.time = 0;
			Time.timeScale = 1;
		}
		
		public static void Frame(float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach(GameObject gameObject in objects.ToArray()){
				foreach(Component component in gameObject.components.ToArray()){
					if(component is MonoBehaviour behaviour){
						if(!behaviour.started){
							behaviour.started = true;
							Call(behaviour, "Start");
						}
						Call(behaviour, "Update");
					}
				}
			}
			foreach(Invocation invocation in invocations.ToArray()){
				if(invocations.Contains(invocation) && invocation.next <= Time.time){
					invocation.next += invocation.rate;
					Call(invocation.target, invocation.method);
				}
			}
		}
		
		public static void Trigger(GameObject target, Collider other){
			foreach(Component component in target.components.ToArray()){
				Call(component, "OnTriggerEnter", other);
			}
		}
		
		public static void Call(object target, string method, params object[] args){
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(info == null) return;
			try{
				info.Invoke(target, args);
			}catch(TargetInvocationException e){
				Console.Error.WriteLine(target.GetType().Name + "." + method + ": " + e.InnerException.Message);
			}
		}
	}
}
