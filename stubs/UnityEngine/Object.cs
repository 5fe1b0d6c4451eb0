// Stand-in for the Unity engine (host program): objects, components and transforms, with only the
// members that src/ calls and the few a host needs (marked HOST). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Alive { get { return !destroyed; } }

		static bool IsAlive(Object o)
		{
			return !ReferenceEquals(o, null) && o.Alive;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return !IsAlive(a) && !IsAlive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return IsAlive(o);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		// The object leaves the scene at the end of the frame once t seconds of scaled time have
		// passed; a later call never postpones an earlier one.
		public static void Destroy(Object obj, float t)
		{
			// For a component this takes its whole GameObject out of the scene, unlike Unity,
			// where destroying a component removes only that component and leaves its GameObject.
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null)
				go.destroyAt = Math.Min(go.destroyAt, Engine.now + t);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)(Object)original;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var pair in copies)
			{
				if (!(pair.Value is Component) || pair.Value is Transform)
					continue;
				// Every field from the component's own class down to Component is copied unless
				// marked NonSerialized, private ones included, unlike Unity, which copies only
				// serialized fields, so there a private field without SerializeField keeps its
				// default; a reference to an object inside the copied hierarchy is pointed at that
				// object's copy.
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsNotSerialized)
							continue;
						object value = f.GetValue(pair.Key);
						Object reference = value as Object;
						if (reference != null && copies.ContainsKey(reference))
							value = copies[reference];
						f.SetValue(pair.Value, value);
					}
				}
			}
			return component != null ? (T)copies[component] : (T)(Object)copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(source.name);
			copies[source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
					copies[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform.children.ToArray())
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal double destroyAt = double.PositiveInfinity;

		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = Add(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value)
				Engine.StopInactiveRoutines();
		}

		internal T Add<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return Add(new T());
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					Engine.Call((MonoBehaviour)c, methodName, value);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage(methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.Alive && o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag no object carries simply gives null here, unlike Unity, which throws when the
			// tag is not defined in its tag list.
			return Engine.objects.Find(o => o.Alive && o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool Alive { get { return !destroyed && gameObject.Alive; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			return gameObject.GetComponentInParent<T>();
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			gameObject.SendMessageUpwards(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Only the world position survives a change of parent; local rotation and scale
				// keep their old local values, unlike Unity, whose parent setter also keeps world
				// rotation and scale.
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
		}

		internal Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		Vector3 TransformPoint(Vector3 point)
		{
			for (Transform t = this; t != null; t = t.parent)
				point = t.localPosition + t.localRotation * Vector3.Scale(t.localScale, point);
			return point;
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			if (parent != null)
				point = parent.InverseTransformPoint(point);
			point = Quaternion.Inverse(localRotation) * (point - localPosition);
			return new Vector3(Divide(point.x, localScale.x), Divide(point.y, localScale.y), Divide(point.z, localScale.z));
		}

		static float Divide(float value, float scale)
		{
			return scale == 0 ? 0 : value / scale;
		}

		public Transform FindChild(string name)
		{
			return children.Find(c => c.name == name);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}
	}
}
