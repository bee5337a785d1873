// Plain stand-in for the Unity engine: the members the scripts call, and what the host needs.
using System.Collections.Generic;
using System.Linq;
using Quaternion = System.Numerics.Quaternion;

namespace UnityEngine
{
	public class Object
	{
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = ((Component)original).gameObject;
			var copy = new GameObject(from.name) { tag = from.tag };
			copy.components.Clear();
			foreach (var component in from.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy.components[from.components.IndexOf((Component)original)];
		}
		/// <summary>
		/// Removal happens at once here, while Unity waits until the end of the frame. An object
		/// that is not a component is ignored here, while Unity would destroy it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}
	}

	public class GameObject : Object
	{
		// The scene's root objects.
		public static List<GameObject> scene = new List<GameObject>();
		public string name;
		public string tag;
		public List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}
		public static GameObject Find(string path)
		{
			return scene.Find(o => "/" + o.name == path);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray())
			{
				// Only public methods are found here, while Unity's SendMessage also reaches
				// private ones. A message nobody handles is skipped silently, where Unity logs an
				// error by default.
				component.GetType().GetMethod(methodName)?.Invoke(component, value == null ? null : new[] { value });
			}
		}
		public Transform transform => GetComponent<Transform>();
		public Camera camera => GetComponent<Camera>();
		public GUIText guiText => GetComponent<GUIText>();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public GUIText guiText => gameObject.guiText;
		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}
		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Identity;
		public void Rotate(float x, float y, float z)
		{
			const float radians = System.MathF.PI / 180;
			rotation *= Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians);
		}
		public Vector3 TransformDirection(Vector3 direction)
		{
			var turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(direction.x, direction.y, direction.z), rotation);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public class Camera : Behaviour
	{
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override string ToString()
		{
			return $"({x}, {y}, {z})";
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Input
	{
		public static bool mouseButtonUp;
		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseButtonUp;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static int levelCount = 1;
		// Tells the host to build the scene again.
		public static bool isLoadingLevel;
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			isLoadingLevel = true;
		}
	}
}
