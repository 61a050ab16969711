// Stands in for Unity's engine: objects, components, scripts and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object exists) => exists != null && !exists.destroyed;

		public override string ToString() => name;

		/// <summary>
		/// Unlike Unity, which clones the whole hierarchy and sets a world rotation, this stub
		/// copies only the source object's components, without children, and writes the rotation
		/// into localRotation.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.components.Clear();
			foreach (Component c in source.components) {
				clone.Add(c.Copy());
			}
			clone.transform = clone.GetComponent<Transform>();
			clone.transform.position = position;
			clone.transform.localRotation = rotation;
			return (T)(original is GameObject ? clone : (Object)clone.components[source.components.IndexOf(original as Component)]);
		}

		public static void Destroy(Object obj) => Scene.destroyed.Add(obj);

		public static Object[] FindSceneObjectsOfType(Type type) {
			Component[] found = Scene.objects.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			Object[] result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal Action update;

		internal object Call(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

		internal void Begin() {
			update = (Action)Delegate.CreateDelegate(typeof(Action), this, "Update", false, false) ?? (() => {});
			Call("Start");
		}

		internal override Component Copy() {
			Component copy = (Component)Activator.CreateInstance(GetType());
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				field.SetValue(copy, field.GetValue(this));
			}
			return copy;
		}

		public void StartCoroutine(string methodName) {
			Coroutine routine = new Coroutine { owner = this, name = methodName, steps = (IEnumerator)Call(methodName) };
			Scene.coroutines.Add(routine);
			routine.Next();
		}

		public void StopCoroutine(string methodName) => Scene.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		internal Component Add(Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component AddComponent(Type componentType) => Add((Component)Activator.CreateInstance(componentType));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Unity gives a sphere a mesh filter, a mesh renderer and a sphere collider; this stub
		/// adds a plain Renderer and Collider.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type) {
			GameObject primitive = new GameObject(type.ToString());
			primitive.AddComponent<Renderer>();
			primitive.AddComponent<Collider>();
			return primitive;
		}
	}

	public class Transform : Component {
		/// <summary>
		/// In Unity, position and TransformDirection work in world space through the parents; here
		/// position is a plain field, and parent moves and turns nothing.
		/// </summary>
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0) {
				localRotation = Quaternion.Euler(-MathF.Asin(d.y / d.magnitude) * 180f / Mathf.PI, MathF.Atan2(d.x, d.z) * 180f / Mathf.PI, 0f);
			}
		}

		public Vector3 TransformDirection(Vector3 direction) => localRotation * direction;
	}

	public class AddComponentMenuAttribute : Attribute {
		public AddComponentMenuAttribute(string menuName) {}
	}
}
