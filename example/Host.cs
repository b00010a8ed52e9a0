// The host's part of the engine: it starts the game on "Splace", runs the frames, turns typed
// commands into the player's clicks and the truck's contacts, and prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns text commands into engine frames, clicks and contacts. Engine and the banner set are
/// static, so the constructor resets both before it loads the first scene. Each later Run acts on
/// whatever scene is current.
/// </summary>
public class Host
{
	/// <summary>
	/// Seconds per frame. For example, "wait 0.5" runs Math.Round(0.5 / 0.02) = 25 frames.
	/// </summary>
	const float FrameTime = 0.02f;
	readonly TextWriter output;

	public Host(TextWriter output)
	{
		this.output = output;
		Engine.Reset();
		AdNetwork.Banners.Clear();
		Engine.Print = output.WriteLine;
		// Engine.Load looks the name up in Engine.Scenes, so the builders must be registered
		// first.
		Scenes.Register();
		Engine.Load("Splace");
		// One frame runs Start on the splash scene's scripts before the first command arrives.
		Engine.Frame(FrameTime);
	}

	// Runs one command; false once the game has quit.
	public bool Run(string line)
	{
		// The count of 2 keeps everything after the first word as one argument: "click Level 3"
		// gives "click" and "Level 3", which Click splits again. A blank line gives no words, so
		// FirstOrDefault is null and the null case does nothing.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : null;
		switch (words.FirstOrDefault())
		{
			case null: break;
			case "click": Click(argument.Split(' ')); break;
			case "wait":
				// The loop stops early once a script quits the game, so no frames run after
				// Application.Quit.
				for (int i = (int)Math.Round(Number(argument) / FrameTime); i > 0 && !Engine.Quit; i--) Engine.Frame(FrameTime);
				break;
			case "drive": Truck(truck => truck.speed = Number(argument)); break;
			case "checkpoint": Contact("OnTriggerEnter", GameObject.FindGameObjectWithTag("CheckPoint"), "no checkpoint is shown"); break;
			case "water": Contact("OnTriggerEnter", GameObject.FindGameObjectWithTag("Water"), "no water here"); break;
			case "hit": Contact("OnCollisionEnter", GameObject.FindGameObjectWithTag(argument), "nothing tagged " + argument); break;
			case "park":
				GameObject bay = GameObject.FindGameObjectWithTag("Parking");
				Truck(truck =>
				{
					// Every wheel now reports the bay's collider from GetGroundHit, as if the
					// truck stood in it.
					foreach (WheelCollider wheel in truck.GetComponentsInChildren<WheelCollider>()) wheel.ground = bay.GetComponent<Collider>();
				});
				break;
			case "load":
				// The switch at the end of one frame, and the new scene's first frame.
				SceneManager.LoadScene(argument);
				Engine.Frame(FrameTime);
				Engine.Frame(FrameTime);
				break;
			case "show": Show(); break;
			default: output.WriteLine("unknown command: " + line); break;
		}
		if (Engine.Quit) output.WriteLine("the game quit");
		return !Engine.Quit;
	}

	/// <summary>
	/// InvariantCulture makes "2.5" parse the same whatever the machine's locale is.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// Presses the button wired to that public method of a script in the loaded scene.
	void Click(string[] words)
	{
		// Words after the method name become int arguments, so "click Level 3" calls a
		// one-parameter Level with 3.
		object[] args = words.Skip(1).Select(w => (object)int.Parse(w)).ToArray();
		// Only methods with a registered button are gated. If that button is hidden or not
		// interactable, nothing runs. A destroyed button converts to false and skips the check.
		if (Scenes.Buttons.TryGetValue(words[0], out Button button) && button && !(button.interactable && button.gameObject.activeSelf))
		{
			output.WriteLine("button " + button.name + " is off");
			return;
		}
		// Scripts are searched in creation order. The first one that declares a public method of
		// that name, with a matching parameter count, is invoked, and only once.
		foreach (MonoBehaviour script in Engine.Active.SelectMany(g => g.GetComponents<MonoBehaviour>()))
		{
			MethodInfo method = script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (method != null && method.GetParameters().Length == args.Length)
			{
				method.Invoke(script, args);
				return;
			}
		}
		output.WriteLine("no button for " + words[0]);
	}

	void Truck(Action<RCC_CarControllerV3> act)
	{
		// The bool conversion drops objects whose GetComponent gave null, leaving the first active
		// truck in creation order.
		RCC_CarControllerV3 truck = Engine.Active.Select(g => g.GetComponent<RCC_CarControllerV3>()).FirstOrDefault(t => t);
		if (truck) act(truck);
		else output.WriteLine("no truck here");
	}

	void Contact(string message, GameObject other, string none)
	{
		if (!other) output.WriteLine(none);
		else Truck(truck => Engine.Send(truck.gameObject, message, message == "OnTriggerEnter" ? other.GetComponent<Collider>() : new Collision(other.GetComponent<Collider>())));
	}

	/// <summary>
	/// Prints each active object's recognised components, in component order. The first matching
	/// case decides the line. Components matching no case, or failing its when-condition, print
	/// nothing.
	/// </summary>
	void Show()
	{
		output.WriteLine("scene " + Engine.Scene);
		foreach (GameObject g in Engine.Active)
		{
			string name = g.name;
			foreach (Component c in g.GetComponents<Component>())
			{
				switch (c)
				{
					case Canvas canvas when canvas.enabled: output.WriteLine("canvas " + name); break;
					case Text text: output.WriteLine("text " + name + ": " + text.text); break;
					case Image image: output.WriteLine("fill " + name + ": " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)); break;
					case RawImage image when image.enabled: output.WriteLine("image " + name + (image.texture ? ": " + image.texture.name : "")); break;
					case Button b: output.WriteLine("button " + name + ": " + (b.interactable ? "on" : "off")); break;
					// Zero-width rects are skipped. The splash canvas sized in Scenes prints "size
					// Canvas: 1600 x 720".
					case RectTransform rect when rect.sizeDelta.x != 0: output.WriteLine("size " + name + ": " + rect.sizeDelta.x + " x " + rect.sizeDelta.y); break;
					case AudioSource source when source.loop && source.isPlaying: output.WriteLine("music " + name); break;
					case AudioListener: output.WriteLine("listener " + name); break;
					case Camera camera when camera.enabled: output.WriteLine("camera " + name + " on"); break;
					case RCC_Camera rcc: output.WriteLine("view " + rcc.cameraMode); break;
					case Rotation_CarChoose: output.WriteLine("truck " + name + " heading " + Round(g.transform.eulerAngles.y)); break;
					case RCC_CarControllerV3 truck:
						output.WriteLine("truck " + name + " at " + Place(g.transform.position) + " heading " + Round(g.transform.eulerAngles.y)
							+ " speed " + truck.speed + " gear " + (truck.currentGear < 0 ? "R" : "D"));
						break;
				}
			}
			if (g.tag == "MainCamera") output.WriteLine("main camera at " + Place(g.transform.position));
		}
		// Banners is a SortedSet, so positions print in sorted order whatever order they were
		// shown in.
		output.WriteLine("banners " + (AdNetwork.Banners.Count == 0 ? "none" : string.Join(", ", AdNetwork.Banners)));
	}

	/// <summary>
	/// Math.Round keeps two decimals, and InvariantCulture gives a dot separator: 12.3456 prints
	/// "12.35".
	/// </summary>
	static string Round(float value) { return Math.Round(value, 2).ToString(CultureInfo.InvariantCulture); }
	static string Place(Vector3 v) { return "(" + Round(v.x) + ", " + Round(v.y) + ", " + Round(v.z) + ")"; }
}
