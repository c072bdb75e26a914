// Unity engine stand-in: a scene object with its components; a new one joins the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject : Object {
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		public List<Component> components = new List<Component>();
		
		public GameObject(string name){
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}
		
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}
		
		public Component GetComponent(Type type){ return components.Find(type.IsInstanceOfType); }
		
		/// <summary>
		/// Unity by default leaves out inactive objects here; this stub collects from every child,
		/// active or not.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type){
			List<Component> found = components.FindAll(type.IsInstanceOfType);
			foreach(Transform child in transform.children){
				found.AddRange(child.gameObject.GetComponentsInChildren(type));
			}
			return found.ToArray();
		}
		
		public void SetActiveRecursively(bool state){
			active = state;
			foreach(Transform child in transform.children){
				child.gameObject.SetActiveRecursively(state);
			}
		}
	}
}
