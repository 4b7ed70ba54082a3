// Stand-in for the game engine (UnityEngine): the player loop that the host drives. It loads a scene
// that the host sets up, runs frames of a fixed step, sends the scripts' messages by name, resumes
// coroutines, destroys objects and loads the next scene, as ../shared/DESIGN.md sets out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		private class coroutineState
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int yieldFrame;
			public double resumeTime;
			public bool finished;
		}

		private static readonly string[] buildOrder = { "Logo", "Game", "Menu", "Selection", "Options", "About" };
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> awakeScripts = new List<MonoBehaviour>();
		private static readonly List<coroutineState> routines = new List<coroutineState>();
		private static readonly List<(GameObject target, double time)> destroys = new List<(GameObject, double)>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static bool loading;
		private static int frame;
		internal static double time;
		internal static string levelName, pendingLevel;

		/// <summary>The host sets up the named scene's objects here.</summary>
		public static Action<string> sceneSetup;
		/// <summary>Set by Application.Quit; the host stops.</summary>
		public static bool quit;

		public static IEnumerable<GameObject> Objects => objects;

		/// <summary>
		/// Starts afresh, as a new run of the program would: no objects, time and input at rest,
		/// PlayerPrefs read again from the working folder.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			awakeScripts.Clear();
			routines.Clear();
			destroys.Clear();
			frame = 0;
			time = 0;
			quit = false;
			pendingLevel = null;
			Time.timeScale = 1;
			Time.timeSinceLevelLoad = 0;
			AudioListener.volume = 1;
			Application.targetFrameRate = -1;
			Input.reset();
			PlayerPrefs.load();
		}

		/// <summary>
		/// Destroys all but DontDestroyOnLoad objects, has the host set up the scene, wakes its
		/// objects, then tells the survivors the scene's build index.
		/// </summary>
		public static void LoadLevel(string _name)
		{
			pendingLevel = null;
			foreach (var sceneObject in objects.ToArray())
			{
				if (!sceneObject.keepOnLoad)
				{
					remove(sceneObject);
				}
			}
			var survivors = objects.ToArray();
			levelName = _name;
			Time.timeSinceLevelLoad = 0;
			loading = true;
			sceneSetup(_name);
			loading = false;
			foreach (var sceneObject in objects.ToArray())
			{
				if (sceneObject.activeInHierarchy)
				{
					awake(sceneObject);
				}
			}
			foreach (var survivor in survivors)
			{
				send(survivor, "OnLevelWasLoaded", Array.IndexOf(buildOrder, _name));
			}
		}

		/// <summary>
		/// One frame: Start where due, FixedUpdate (not while time stands still), Update, coroutines,
		/// LateUpdate, then due destroys and a pending scene load.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.nextFrame();
			foreach (var script in scripts())
			{
				if (!script.started && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					call(script, "Start");
				}
			}
			if (Time.timeScale != 0)
			{
				Broadcast("FixedUpdate");
			}
			Broadcast("Update");
			foreach (var running in routines.ToArray())
			{
				if (!running.finished && ready(running))
				{
					step(running);
				}
			}
			routines.RemoveAll(running => running.finished);
			Broadcast("LateUpdate");
			foreach (var due in destroys.ToArray())
			{
				if (due.time <= time)
				{
					destroys.Remove(due);
					remove(due.target);
				}
			}
			if (pendingLevel != null)
			{
				LoadLevel(pendingLevel);
			}
		}

		/// <summary>
		/// Sends a message to every started script on an active object.
		/// </summary>
		public static void Broadcast(string _message, params object[] _arguments)
		{
			foreach (var script in scripts())
			{
				if (script.started && script.gameObject.activeInHierarchy)
				{
					call(script, _message, _arguments);
				}
			}
		}

		/// <summary>
		/// Takes an object out of the scene, to be copied by Instantiate as a prefab.
		/// </summary>
		public static GameObject Prefab(GameObject _original)
		{
			objects.Remove(_original);
			return _original;
		}

		internal static void register(GameObject _new) => objects.Add(_new);

		internal static GameObject instantiate(GameObject _original, Vector3 _position, Quaternion _rotation)
		{
			var copy = new GameObject(_original.name + "(Clone)") { tag = _original.tag };
			foreach (var component in _original.components)
			{
				if (!(component is Transform))
				{
					copy.components.Add(component.copyFor(copy));
				}
			}
			copy.transform.position = _position;
			copy.transform.rotation = _rotation;
			copy.transform.localScale = _original.transform.localScale;
			copy.SetActive(_original.activeSelf);
			awake(copy);
			return copy;
		}

		internal static void destroyLater(GameObject _target, float _delay) => destroys.Add((_target, time + _delay));

		/// <summary>
		/// Wakes the scripts of an active object that have not woken yet.
		/// </summary>
		internal static void awake(GameObject _target)
		{
			if (loading || !_target.activeInHierarchy)
			{
				return;
			}
			foreach (var component in _target.components.ToArray())
			{
				if (component is MonoBehaviour script && !script.awoken)
				{
					script.awoken = true;
					awakeScripts.Add(script);
					call(script, "Awake");
				}
			}
		}

		/// <summary>
		/// An object that becomes active wakes with its children; one that stops being active stops
		/// the coroutines of its scripts and its children's.
		/// </summary>
		internal static void activationChanged(GameObject _target, bool _wasActive)
		{
			if (_target.activeInHierarchy && !_wasActive)
			{
				wakeWithChildren(_target);
			}
			else if (!_target.activeInHierarchy && _wasActive)
			{
				routines.ForEach(running => running.finished |= !running.owner.gameObject.activeInHierarchy);
			}
		}

		internal static void startCoroutine(MonoBehaviour _owner, IEnumerator _steps)
		{
			var running = new coroutineState { owner = _owner, steps = _steps };
			routines.Add(running);
			step(running);
		}

		private static void wakeWithChildren(GameObject _target)
		{
			awake(_target);
			foreach (var child in _target.children.ToArray())
			{
				wakeWithChildren(child);
			}
		}

		private static void remove(GameObject _target)
		{
			foreach (var child in _target.children.ToArray())
			{
				remove(child);
			}
			objects.Remove(_target);
			awakeScripts.RemoveAll(script => script.gameObject == _target);
			routines.ForEach(running => running.finished |= running.owner.gameObject == _target);
		}

		private static MonoBehaviour[] scripts() => awakeScripts.ToArray();

		/// <summary>
		/// WaitForSeconds waits game time; a WWW holds the frame until its answer is in; anything
		/// else waits one frame.
		/// </summary>
		private static bool ready(coroutineState _running)
		{
			if (_running.yieldFrame >= frame)
			{
				return false;
			}
			if (_running.steps.Current is WWW request)
			{
				request.finish();
			}
			return !(_running.steps.Current is WaitForSeconds) || time >= _running.resumeTime;
		}

		private static void step(coroutineState _running)
		{
			try
			{
				_running.finished = !_running.steps.MoveNext() || !_running.owner.gameObject.activeInHierarchy || !objects.Contains(_running.owner.gameObject);
			}
			catch (Exception error)
			{
				_running.finished = true;
				Debug.Log("Exception: " + error);
				return;
			}
			_running.yieldFrame = frame;
			if (_running.steps.Current is WaitForSeconds wait)
			{
				_running.resumeTime = time + wait.seconds;
			}
		}

		private static void send(GameObject _target, string _message, params object[] _arguments)
		{
			foreach (var script in _target.components.OfType<MonoBehaviour>().ToArray())
			{
				call(script, _message, _arguments);
			}
		}

		/// <summary>
		/// Calls the script's method of that name, private ones too. As in the engine, an exception is
		/// printed and the frame goes on.
		/// </summary>
		private static void call(MonoBehaviour _script, string _message, params object[] _arguments)
		{
			var key = (_script.GetType(), _message);
			if (!messages.TryGetValue(key, out var method))
			{
				method = messages[key] = _script.GetType().GetMethod(_message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				method?.Invoke(_script, method.GetParameters().Length == 0 ? null : _arguments);
			}
			catch (TargetInvocationException error)
			{
				Debug.Log("Exception: " + error.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	/// <summary>
	/// Input as the host sets it before each frame: a pointer with its left button, and keys. Down and
	/// Up are true on the frame of the change.
	/// </summary>
	public static class Input
	{
		private static Vector3 pointer;
		private static bool pressed, held, wasHeld;
		private static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>(), keysWereHeld = new HashSet<KeyCode>();

		public static void SetPointer(Vector3 _position, bool _pressed)
		{
			pointer = _position;
			pressed = _pressed;
		}

		public static void SetKey(KeyCode _key, bool _pressed)
		{
			if (_pressed)
			{
				keysPressed.Add(_key);
			}
			else
			{
				keysPressed.Remove(_key);
			}
		}

		internal static void nextFrame()
		{
			wasHeld = held;
			held = pressed;
			keysWereHeld = keysHeld;
			keysHeld = new HashSet<KeyCode>(keysPressed);
		}

		internal static void reset()
		{
			pointer = new Vector3();
			pressed = held = wasHeld = false;
			keysPressed.Clear();
			keysHeld.Clear();
			keysWereHeld.Clear();
		}

		public static Vector3 mousePosition => pointer;
		public static Touch[] touches => new Touch[0];
		public static int touchCount => 0;
		public static bool anyKeyDown => GetMouseButtonDown(0) || keysHeld.Except(keysWereHeld).Any();
		public static bool GetMouseButton(int _button) => _button == 0 && held;
		public static bool GetMouseButtonDown(int _button) => _button == 0 && held && !wasHeld;
		public static bool GetMouseButtonUp(int _button) => _button == 0 && !held && wasHeld;
		public static bool GetKeyDown(KeyCode _key) => keysHeld.Contains(_key) && !keysWereHeld.Contains(_key);
		public static bool GetKeyUp(KeyCode _key) => !keysHeld.Contains(_key) && keysWereHeld.Contains(_key);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float _seconds)
		{
			seconds = _seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
