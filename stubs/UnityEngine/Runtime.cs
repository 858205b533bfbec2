// Stand-in for Unity's runtime services: Debug (to the console), Time, Screen, PlayerPrefs (a text file in
// the working directory), Input (set by the host for one frame), Application, SceneManager and UnityEvent.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
		public static void LogError(object message) => System.Console.WriteLine("Error: " + message);
	}

	public static class Time
	{
		/// <summary>
		/// A fixed sixtieth of a second, unlike Unity, where it is the time the last frame took.
		/// </summary>
		public static float deltaTime => 1f / 60;
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(FileName);
		}
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static KeyCode? key;
		public static Touch[] touches = new Touch[0];

		public static bool GetKey(KeyCode k) => key == k;
		/// <summary>
		/// The same test as GetKey, so it stays true while the key is set; Unity reports it only in
		/// the frame the key went down.
		/// </summary>
		public static bool GetKeyDown(KeyCode k) => key == k;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loaded;
		public static void LoadLevel(int index) => Engine.pending = index;
		public static void Quit() => Engine.quit = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
		public static Scene GetActiveScene() => new Scene { buildIndex = Application.loadedLevel };
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}
}

// Nothing of it is used; a type must stand in it for the namespace to exist.
namespace UnityEngine.UI
{
	internal static class Empty { }
}
