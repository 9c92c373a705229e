// Stand-in for the Unity engine: objects, components and assets, with only the members the
// game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>Takes effect at once: OnDisable runs and the object leaves the game.</summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, so the casts to RectTransform always
			// succeed. In Unity, only UI objects have one, and other objects get a plain
			// Transform.
			transform = new RectTransform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Engine.Refresh(this);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public void SendMessage(string methodName, object value = null) { Engine.Send(this, methodName, value); }

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && !o.destroyed); }
	}

	public class Component : Object
	{
		internal bool awoken, on, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time, rate = repeatRate }); }
		public bool IsInvoking(string methodName) { return Engine.timers.Any(t => t.owner == this && t.method == methodName); }
		/// <summary>
		/// Nothing is returned here, whereas Unity's StartCoroutine returns a Coroutine that can be
		/// stopped later.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>World values add the parent's position and angles; parent scale is left out.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
				Engine.Refresh(gameObject);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : Add(parent.rotation, localRotation.eulerAngles); }
			set { localRotation = parent == null ? value : Add(value, Vector3.zero - parent.rotation.eulerAngles); }
		}

		static Quaternion Add(Quaternion q, Vector3 e) { Vector3 s = q.eulerAngles + e; return Quaternion.Euler(s.x, s.y, s.z); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public void Rotate(Vector3 eulers) { localRotation = Add(localRotation, eulers); }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
			rotation = Quaternion.Euler((float)pitch, (float)yaw, 0);
		}

		/// <summary>Turns the position around a vertical axis through point, and the angles with it.</summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			double a = -angle * axis.y * Math.PI / 180;
			Vector3 d = position - point;
			position = point + new Vector3((float)(d.x * Math.Cos(a) - d.z * Math.Sin(a)), d.y, (float)(d.x * Math.Sin(a) + d.z * Math.Cos(a)));
			Rotate(new Vector3(0, angle * axis.y, 0));
		}
	}

	/// <summary>The anchored position is the local position's x and y.</summary>
	public class RectTransform : Transform
	{
		public Vector2 pivot { get; set; }
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { }
	public class Collision { }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		/// <summary>
		/// The name argument is ignored here and only the main texture offset changes. Unity
		/// instead sets the offset of the texture property that is named.
		/// </summary>
		public void SetTextureOffset(string name, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		Material _material;
		/// <summary>
		/// Here the first read makes a new, empty Material named after the object and keeps it.
		/// Unity's material property returns a copy of the renderer's shared material.
		/// </summary>
		public Material material { get { return _material ?? (_material = new Material { name = name }); } }
	}

	public class Animator : Behaviour { }

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	/// <summary>Playing and stopping a clip print a line.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public void Play() { Console.WriteLine("Sound: " + clip.name + (loop ? " (loop)" : "")); }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + clip.name); }
		public void Stop() { Console.WriteLine("Sound stopped: " + (clip ? clip.name : "nothing")); }
	}
}
