// Stand-in for the game engine (UnityEngine): scene objects and their components, with the members
// that the scripts and the host call. Nothing is drawn or heard: renderers, audio and cameras keep
// state only, and a ray hits boxes in the x-y plane.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a GameObject with its components' fields into the scene.
		/// </summary>
		public static Object Instantiate(Object _original, Vector3 _position, Quaternion _rotation)
		{
			return EngineLoop.instantiate((GameObject)_original, _position, _rotation);
		}

		/// <summary>
		/// Removes the object at the end of the frame once _delay seconds of game time have passed.
		/// </summary>
		public static void Destroy(Object _object, float _delay = 0)
		{
			EngineLoop.destroyLater((GameObject)_object, _delay);
		}

		public static void DontDestroyOnLoad(Object _object)
		{
			((GameObject)_object).keepOnLoad = true;
		}

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly List<GameObject> children = new List<GameObject>();
		internal GameObject parent;
		internal bool keepOnLoad;
		private bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string _name)
		{
			name = _name;
			transform = AddComponent<Transform>();
			EngineLoop.register(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() where T : Component
		{
			foreach (var component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy)
			{
				EngineLoop.awake(this);
			}
			return component;
		}

		public void SetActive(bool _value)
		{
			bool wasActive = activeInHierarchy;
			active = _value;
			EngineLoop.activationChanged(this, wasActive);
		}

		public void SetActiveRecursively(bool _value)
		{
			foreach (var child in children.ToArray())
			{
				child.SetActiveRecursively(_value);
			}
			SetActive(_value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component copyFor(GameObject _owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = _owner;
			return copy;
		}
	}

	/// <summary>
	/// Positions are world positions; the parent serves activation only.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; }

		public Vector3 localPosition
		{
			get => position;
			set => position = value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Transform parent
		{
			get => gameObject.parent?.transform;
			set
			{
				gameObject.parent?.children.Remove(gameObject);
				gameObject.parent = value?.gameObject;
				value?.gameObject.children.Add(gameObject);
			}
		}

		public void Rotate(float _x, float _y, float _z) => eulerAngles = eulerAngles + new Vector3(_x, _y, _z);
		public void Rotate(Vector3 _eulers) => Rotate(_eulers.x, _eulers.y, _eulers.z);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Base of every script. The engine finds its messages (Awake, Start, Update, ...) by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Runs the routine to its first yield at once; the engine resumes it each frame after Update.
		/// </summary>
		public void StartCoroutine(IEnumerator _routine) => EngineLoop.startCoroutine(this, _routine);

		public void StartCoroutine_Auto(IEnumerator _routine) => EngineLoop.startCoroutine(this, _routine);

		public static void print(object _message) => Debug.Log(_message);
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
		public Texture2D mainTexture;

		public Material(string _name)
		{
			name = _name;
		}
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>
	/// Keeps what would be heard: clip, volume, pitch, loop and whether it plays. A new clip stops
	/// the one that played.
	/// </summary>
	public class AudioSource : Behaviour
	{
		private AudioClip playing;
		public float volume = 1, pitch = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public AudioClip clip
		{
			get => playing;
			set
			{
				if (value != playing)
				{
					isPlaying = false;
				}
				playing = value;
			}
		}

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class BoxCollider : Component
	{
	}

	/// <summary>
	/// An orthographic camera: the screen maps onto the world round the camera's x and y, with
	/// orthographicSize world units from the centre to the top edge.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (var sceneObject in EngineLoop.Objects)
				{
					if (sceneObject.activeInHierarchy && sceneObject.tag == "MainCamera" && sceneObject.GetComponent<Camera>() != null)
					{
						return sceneObject.GetComponent<Camera>();
					}
				}
				return null;
			}
		}

		private float unitsPerPixel => orthographicSize * 2 / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 _point)
		{
			var centre = transform.position;
			return new Vector3(centre.x + (_point.x - Screen.width / 2f) * unitsPerPixel, centre.y + (_point.y - Screen.height / 2f) * unitsPerPixel, centre.z + _point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 _point)
		{
			var centre = transform.position;
			return new Vector3(Screen.width / 2f + (_point.x - centre.x) / unitsPerPixel, Screen.height / 2f + (_point.y - centre.y) / unitsPerPixel, _point.z - centre.z);
		}

		public Ray ScreenPointToRay(Vector3 _point) => new Ray(ScreenToWorldPoint(new Vector3(_point.x, _point.y, 0)));
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest (smallest z) active object with a BoxCollider whose x-y box, its position
		/// plus or minus half its scale, holds the ray's point.
		/// </summary>
		public static bool Raycast(Ray _ray, out RaycastHit _hitInfo)
		{
			_hitInfo = new RaycastHit();
			foreach (var sceneObject in EngineLoop.Objects)
			{
				var box = sceneObject.transform;
				if (!sceneObject.activeInHierarchy || sceneObject.GetComponent<BoxCollider>() == null ||
				    Math.Abs(_ray.origin.x - box.position.x) > Math.Abs(box.localScale.x) / 2 ||
				    Math.Abs(_ray.origin.y - box.position.y) > Math.Abs(box.localScale.y) / 2)
				{
					continue;
				}
				if (_hitInfo.transform == null || box.position.z < _hitInfo.transform.position.z)
				{
					_hitInfo.transform = box;
				}
			}
			return _hitInfo.transform != null;
		}
	}
}
