// A stand-in for the Unity engine: the player loop, time, input, screen and application. Host is the
// stand-in's own class: the example and the tests use it to empty the world and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Every object of the world, in the order it was made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// <summary>Where the cursor is, in pixels.</summary>
		public static Vector3 mousePosition;
		/// <summary>Whether button 0 is held.</summary>
		public static bool mouseButton;

		static int frame;
		static bool inCoroutines, fixedStep;

		/// <summary>Empties the world and sets time, input and screen back.</summary>
		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			keysDown.Clear();
			mousePosition = Vector3.zero;
			mouseButton = false;
			frame = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Screen.SetResolution(1280, 720, false);
			Network.Stop();
		}

		/// <summary>The key counts as pressed during the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		/// <summary>One frame of 0.02 s: Start where due, FixedUpdate, Update, then coroutines.</summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			bool starting = true;
			while (starting) {
				starting = false;
				foreach (var behaviour in behaviours.ToArray()) {
					if (!behaviour.started && Live(behaviour)) {
						behaviour.started = true;
						starting = true;
						Send(behaviour, "Start");
					}
				}
			}
			fixedStep = Time.timeScale > 0;
			if (fixedStep) { SendToAll("FixedUpdate"); }
			SendToAll("Update");
			inCoroutines = true;
			foreach (var coroutine in coroutines.ToArray()) {
				if (!coroutine.done && Ready(coroutine)) { Step(coroutine); }
			}
			inCoroutines = false;
			coroutines.RemoveAll(c => c.done);
			keysDown.Clear();
		}

		static bool Live(MonoBehaviour behaviour) { return behaviour.enabled && behaviour.gameObject.activeInHierarchy; }

		static void SendToAll(string message)
		{
			foreach (var behaviour in behaviours.ToArray()) {
				if (behaviour.started && Live(behaviour)) { Send(behaviour, message); }
			}
		}

		/// <summary>Calls the message method (private or public, on the class or a base class) if it has one.</summary>
		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			var key = (behaviour.GetType(), message);
			if (!messages.TryGetValue(key, out var method)) {
				for (var type = behaviour.GetType(); type != null && method == null; type = type.BaseType) {
					method = Array.Find(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == message);
				}
				messages[key] = method;
			}
			if (method != null && method.GetParameters().Length == args.Length) {
				try { method.Invoke(behaviour, args); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
		}

		/// <summary>Sends the message to every enabled behaviour on the object.</summary>
		public static void Send(GameObject target, string message, params object[] args)
		{
			foreach (var component in target.components.ToArray()) {
				if (component is MonoBehaviour behaviour && Live(behaviour)) { Send(behaviour, message, args); }
			}
		}

		internal static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			if (behaviour.enabled) { Send(behaviour, "OnEnable"); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (var coroutine in coroutines) {
				if (coroutine.owner == owner) { coroutine.done = true; }
			}
		}

		static void Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext()) {
				coroutine.done = true;
				return;
			}
			var wait = coroutine.routine.Current;
			coroutine.waitingFor = wait;
			// The end of this frame is still to come unless the coroutines are already running.
			coroutine.readyFrame = frame + (wait is WaitForEndOfFrame && !inCoroutines ? 0 : 1);
			if (wait is WaitForSeconds seconds) { coroutine.readyTime = Time.time + seconds.seconds; }
		}

		static bool Ready(Coroutine coroutine)
		{
			switch (coroutine.waitingFor) {
				case Coroutine other: return other.done;
				case WaitForSeconds _: return frame >= coroutine.readyFrame && Time.time >= coroutine.readyTime;
				case WaitForFixedUpdate _: return frame >= coroutine.readyFrame && fixedStep;
				default: return frame >= coroutine.readyFrame;
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>The host sets the mouse and the keys; there are no touches.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		public static int touchCount { get { return 0; } }

		public static bool GetMouseButton(int button) { return button == 0 && Host.mouseButton; }
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static event Action quitting;

		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			quitting?.Invoke();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture)); }
	}

	public static class Network
	{
		static TcpListener listener;

		/// <summary>Listens on this machine only.</summary>
		public static void InitializeServer(int connections, int listenPort, bool useNat)
		{
			Stop();
			listener = new TcpListener(IPAddress.Loopback, listenPort);
			listener.Start(connections);
			Console.WriteLine("[network] server on port " + listenPort);
		}

		internal static void Stop()
		{
			listener?.Stop();
			listener = null;
		}
	}
}
