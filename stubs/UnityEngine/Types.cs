// Stand-in for the Unity engine: math, time, saved settings, sound, cameras, colliders and the
// things a coroutine waits for. Plain: nothing is drawn or simulated.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	// Held as Euler angles in degrees, applied about z, then x, then y.
	public struct Quaternion
	{
		float x, y, z;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { x = x, y = y, z = z }; }
		public Vector3 eulerAngles { get { return new Vector3(Wrap(x), Wrap(y), Wrap(z)); } }
		static float Wrap(float a) { return (a % 360 + 360) % 360; }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double rz = q.z * Math.PI / 180, rx = q.x * Math.PI / 180, ry = q.y * Math.PI / 180;
			double x1 = v.x * Math.Cos(rz) - v.y * Math.Sin(rz), y1 = v.x * Math.Sin(rz) + v.y * Math.Cos(rz);
			double y2 = y1 * Math.Cos(rx) - v.z * Math.Sin(rx), z2 = y1 * Math.Sin(rx) + v.z * Math.Cos(rx);
			return new Vector3((float)(x1 * Math.Cos(ry) + z2 * Math.Sin(ry)), (float)y2, (float)(z2 * Math.Cos(ry) - x1 * Math.Sin(ry)));
		}
	}

	public struct Rect
	{
		public float width, height;
		public Rect(float x, float y, float width, float height) { this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 540) % 360 - 180;
			return a + delta * Math.Clamp(t, 0, 1);
		}
	}

	public static class Time
	{
		// The frame time times timeScale.
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	// Kept in memory for the run; an unset key reads 0.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static void Quit() { Engine.Quit = true; }
		public static void OpenURL(string url) { Engine.Print("open " + url); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play()
		{
			isPlaying = true;
			Engine.Print("sound " + name);
		}
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}

	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }
	public class Texture : Object { }

	public class Animation : Behaviour
	{
		public bool Play(string animation)
		{
			Engine.Print("animation " + animation);
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	public class WheelCollider : Collider
	{
		// Set by the host: what the wheel stands on, or null in the air.
		public Collider ground;
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { collider = ground };
			return ground != null;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 pivot;
		public Vector2 sizeDelta;
		public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
	}

	public class AsyncOperation
	{
		internal string scene;
		public bool allowSceneActivation = true;
	}

	public abstract class YieldInstruction
	{
		internal abstract bool keepWaiting { get; }
	}

	// Counts scaled time, so it never ends while timeScale is 0.
	public class WaitForSeconds : YieldInstruction
	{
		readonly double until;
		public WaitForSeconds(float seconds) { until = Engine.time + seconds; }
		internal override bool keepWaiting { get { return Engine.time < until; } }
	}

	// Counts the frames' time whatever timeScale is.
	public class WaitForSecondsRealtime : YieldInstruction
	{
		readonly double until;
		public WaitForSecondsRealtime(float seconds) { until = Engine.realtime + seconds; }
		internal override bool keepWaiting { get { return Engine.realtime < until; } }
	}

	// Sends the GET at once, through the proxy that http_proxy names; without one it sends nothing
	// and fails, so that no run reaches off this machine.
	public class WWW : YieldInstruction, IDisposable
	{
		public string error { get; }
		internal override bool keepWaiting { get { return false; } }

		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			if (string.IsNullOrEmpty(proxy))
			{
				error = "no connection: http_proxy is not set";
				return;
			}
			try
			{
				using var client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy(proxy), UseProxy = true }) { Timeout = TimeSpan.FromSeconds(10) };
				using HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		// The response is released as soon as it is read, so nothing is left to free.
		public void Dispose() { }
	}
}
