// A stand-in for the Unity engine: objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }
	}

	public enum PrimitiveType { Plane }

	public class GameObject : Object
	{
		bool active = true;

		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Wakes the behaviours that become active; stops the coroutines of those that don't stay.</summary>
		public void SetActive(bool value)
		{
			if (active == value) { return; }
			var before = new List<GameObject>();
			foreach (var go in SelfAndChildren()) { if (go.activeInHierarchy) { before.Add(go); } }
			active = value;
			foreach (var go in SelfAndChildren()) {
				if (go.activeInHierarchy == before.Contains(go)) { continue; }
				foreach (var component in go.components.ToArray()) {
					if (component is MonoBehaviour behaviour) {
						if (value) { Host.Wake(behaviour); } else { Host.StopCoroutines(behaviour); }
					}
				}
			}
		}

		internal IEnumerable<GameObject> SelfAndChildren()
		{
			yield return this;
			foreach (var child in transform.children.ToArray()) {
				foreach (var go in child.gameObject.SelfAndChildren()) { yield return go; }
			}
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) {
				Host.behaviours.Add(behaviour);
				if (activeInHierarchy) { Host.Wake(behaviour); }
			}
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		/// <summary>
		/// This searches inactive objects too, unlike Unity, whose GetComponentInChildren skips
		/// inactive objects by default.
		/// </summary>
		public Component GetComponentInChildren(Type type)
		{
			foreach (var go in SelfAndChildren()) {
				var component = go.GetComponent(type);
				if (component != null) { return component; }
			}
			return null;
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var go = new GameObject(type.ToString());
			// Only a Renderer is added here, unlike Unity, whose CreatePrimitive also adds a mesh
			// filter and a collider.
			go.AddComponent<Renderer>();
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	/// <summary>Position, rotation and scale; a child's position is its parent's plus its own.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting a parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				var worldPosition = position;
				var worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			// Only the parent's position is added here, unlike Unity, whose world position also
			// applies the parent's rotation and scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }

		public void StopAllCoroutines() { Host.StopCoroutines(this); }

		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object waitingFor;
		internal int readyFrame;
		internal float readyTime;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class WaitForFixedUpdate { }
}
