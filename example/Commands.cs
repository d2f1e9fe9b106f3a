// The host's part: passes the player's commands on to the scene, as the engine would.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Example
{
	public static class Commands
	{
		/// <summary>Runs one command line; a # starts a comment.</summary>
		public static void Run(string line)
		{
			var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) { return; }
			float Number(int i) { return float.Parse(words[i], CultureInfo.InvariantCulture); }
			switch (words[0]) {
				case "wait": Frames(Mathf.RoundToInt(Number(1) / Time.fixedDeltaTime)); break;
				case "tap": Tap(words[1]); break;
				case "swipe": Swipe(Number(1), Number(2)); break;
				case "key":
					Host.PressKey(Enum.Parse<KeyCode>(words[1]));
					Frames(1);
					break;
				case "hit": Hit(words[1]); break;
				case "ball": Find("Ball").transform.position = new Vector3(Number(1), Number(2), Number(3)); break;
				case "screen": Screen.SetResolution((int)Number(1), (int)Number(2), false); break;
				case "look": Look(); break;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}

		static void Frames(int count)
		{
			for (int i = 0; i < count; i++) { Host.Frame(); }
		}

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name, Func<GameObject, bool> where = null)
		{
			return Host.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy && (where == null || where(go)));
		}

		/// <summary>The cursor on the collider, the button down one frame and up the next; one more frame to answer.</summary>
		static void Tap(string name)
		{
			var target = Find(name, go => go.GetComponent<Collider>() != null);
			if (target == null) {
				Console.WriteLine("nothing to tap: " + name);
				return;
			}
			Host.mousePosition = HudCamera.current.WorldToScreenPoint(target.transform.position);
			Frames(1);
			Host.mouseButton = true;
			Frames(1);
			Host.mouseButton = false;
			Frames(2);
		}

		/// <summary>From the centre of the screen, dragged over ten frames.</summary>
		static void Swipe(float dx, float dy)
		{
			Host.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			Frames(1);
			Host.mouseButton = true;
			Frames(1);
			for (int i = 0; i < 10; i++) {
				Host.mousePosition += new Vector3(dx / 10, dy / 10, 0);
				Frames(1);
			}
			Host.mouseButton = false;
			Frames(1);
		}

		/// <summary>The ball touches the object: a trigger hears of it as such, anything else as a collision.</summary>
		static void Hit(string name)
		{
			var target = Find(name);
			var ball = Find("Ball");
			if (target == null) {
				Console.WriteLine("nothing to hit: " + name);
			} else if (target.GetComponent<Collider>() is Collider collider && collider.isTrigger) {
				Host.Send(target, "OnTriggerEnter", ball.GetComponent<Collider>());
			} else {
				Host.Send(target, "OnCollisionEnter", new Collision(ball));
			}
		}

		/// <summary>The screens shown, then what the player would see and hear.</summary>
		static void Look()
		{
			var active = Host.objects.Where(go => go.activeInHierarchy).ToList();
			Console.WriteLine("screens: " + string.Join(" ", active.Where(go => go.GetComponent<MenuScreen>() != null).Select(go => go.name)));
			foreach (var go in active) {
				string place = " pos=" + go.transform.position + " rot=" + go.transform.rotation.eulerAngles + " scale=" + go.transform.localScale;
				if (go.GetComponent<Camera>() is Camera camera) {
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} camera fov={1:F1}{2}", go.name, camera.fieldOfView, place));
				}
				if (go.GetComponent<AudioSource>() is AudioSource audio) {
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} audio clip={1} volume={2}{3}", go.name, audio.clip?.name, audio.volume, audio.isPlaying ? " playing" : ""));
				}
				var renderer = go.GetComponent<Renderer>();
				var text = go.GetComponent<TextMesh>();
				if (renderer != null ? renderer.enabled : text != null) {
					Console.WriteLine(go.name + (text != null ? " \"" + text.text + "\"" : "") + (renderer?.material.mainTexture != null ? " texture=" + renderer.material.mainTexture.name : "") + place);
				}
			}
		}
	}
}
