// A plain stand-in of the Unity 4 engine (namespace UnityEngine) for running the game's scripts here:
// Object, GameObject, Component, Behaviour, MonoBehaviour and Transform, with only the members that the
// scripts and the start call. Instantiate copies a whole hierarchy; references inside it point at the copies.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = source.Copy(null, copies);
			foreach (Object made in copies.Values)
			{
				if (made is Component component)
				{
					PointAtCopies(component, copies);
				}
			}
			copy.name = source.name + "(Clone)";
			// The clone's root is always made active here, while Unity gives the clone the
			// original's active state.
			copy.active = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object made in copies.Values)
			{
				if (made is MonoBehaviour behaviour)
				{
					// Awake is called on every copied script, even on inactive children; Unity
					// calls Awake only on objects active in the hierarchy.
					Engine.Call(behaviour, "Awake");
				}
			}
			return copies[original];
		}

		private static void PointAtCopies(Component component, Dictionary<Object, Object> copies)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object copy))
					{
						field.SetValue(component, copy);
					}
				}
			}
		}

		public static void Destroy(Object obj)
		{
			// Given a component, this stub queues its whole GameObject, while Unity destroys just
			// that component.
			Engine.destroyed.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		private string objectTag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(typeof(Transform));
		}

		public string tag
		{
			get { return objectTag; }
			set { objectTag = value; }
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Light light { get { return (Light)GetComponent(typeof(Light)); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			Attach(component);
			// Awake is called even when the object is inactive, unlike Unity, which waits until
			// the object becomes active.
			Engine.Call(component, "Awake");
			return component;
		}

		private void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add(behaviour);
			}
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName);
			}
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName, value);
			}
		}

		/// <summary>Active objects only, at any depth.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy && !o.gone);
		}

		internal bool gone;

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.CopyLocal(transform, parent);
			copies[this] = copy;
			copies[transform] = copy.transform;
			foreach (Component component in components)
			{
				if (component != transform)
				{
					Component made = component.Copy();
					copy.Attach(made);
					copies[component] = made;
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform, copies);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Light light { get { return (Light)GetComponent(typeof(Light)); } }
		public ParticleSystem particleSystem { get { return (ParticleSystem)GetComponent(typeof(ParticleSystem)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.components.Find(c => c.GetType().Name == type);
		}

		public Component[] GetComponents(Type type)
		{
			return gameObject.components.FindAll(type.IsInstanceOfType).ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			Component[] found = GetComponentsInChildren(type);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>This object's and its active descendants' components of that type, depth first.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>(GetComponents(type));
			foreach (Transform child in transform.children)
			{
				if (child.gameObject.activeSelf)
				{
					found.AddRange(child.GetComponentsInChildren(type));
				}
			}
			return found.ToArray();
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		private bool behaviourEnabled = true;

		public bool enabled
		{
			get { return behaviourEnabled; }
			set { behaviourEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => i.target == this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		/// <summary>
		/// Writes straight to the console here, where Unity passes the message to Debug.Log.
		/// </summary>
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum Space
	{
		World,
		Self
	}

	/// <summary>Keeps local position, rotation and scale; the world values go through the parent chain.</summary>
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 scale = parentTransform.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Quaternion turn = rotation;
				SetParent(value);
				position = world;
				rotation = turn;
			}
		}

		private void SetParent(Transform value)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}

		internal void CopyLocal(Transform source, Transform parent)
		{
			SetParent(parent);
			localPosition = source.localPosition;
			localRotation = source.localRotation;
			localScale = source.localScale;
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		/// <summary>A direct child by name.</summary>
		public Transform Find(string name)
		{
			// Unity also accepts a path of names separated by slashes; this stub matches only a
			// direct child's whole name.
			return children.Find(c => c.name == name);
		}

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			rotation = (relativeTo == Space.World ? Quaternion.Euler(eulerAngles) * rotation : rotation * Quaternion.Euler(eulerAngles)).Normalized();
		}
	}
}
