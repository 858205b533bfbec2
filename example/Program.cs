// The start of the game: registers the scenes, loads scene 0 (or the one given), runs its first frame, then
// runs frames from commands typed one a line, until the end of input or until the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Scenes.Register has to run first, because Engine.Start builds the scene through
	/// Engine.scenes; the first Frame then sends the new objects Awake and Start before any command
	/// is read.
	/// </summary>
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		Engine.Frame();
		string line;
		// quit is tested before each read, so once a command ends the game no further line is
		// consumed.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
		if (Engine.quit)
			Console.WriteLine("-- the game quit");
	}

	public static void Run(string line)
	{
		// A blank or all-space line splits to nothing, so FirstOrDefault gives null and the case
		// below returns without running a frame.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int scene = Application.loadedLevel;
		switch (w.FirstOrDefault())
		{
			case null: return;
			// Seconds become frames at 60 each, rounded: wait 0.25 runs 15 frames.
			case "wait": Frames((int)Math.Round(Number(w[1]) * 60)); break;
			// Press and release take a frame each, so OnMouseDown and OnMouseUpAsButton arrive in
			// separate frames.
			case "click": Press(w[1]); Release(); break;
			case "press": Press(w[1]); break;
			case "release": Release(); break;
			case "leave": Engine.pointerOver = null; Frames(1); break;
			case "drag":
				Press(w[1]);
				Input.mousePosition = new Vector3(Number(w[2]), Screen.height / 2, 0);
				Frames(1);
				Release();
				break;
			case "swipe":
				// The touch lasts one frame, because Engine.Frame empties Input.touches at its
				// end, as it also clears Input.key.
				Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(w[1]), 0) } };
				Frames(1);
				break;
			case "key": Input.key = Enum.Parse<KeyCode>(w[1]); Frames(1); break;
			// The message runs at once, between frames; a missing object is reported by Find and
			// skipped.
			case "send": Find(w[1])?.SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : null); break;
			case "show":
				// A name may contain spaces, as Main Camera does, so all words after show are
				// joined back together.
				foreach (var o in w.Length > 1 ? new[] { Find(string.Join(" ", w.Skip(1))) }.Where(o => o != null) : Engine.activeObjects)
					Console.WriteLine(Describe(o));
				break;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
		if (Application.loadedLevel != scene)
			Console.WriteLine("-- scene " + Application.loadedLevel);
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	static GameObject Find(string name)
	{
		var o = GameObject.Find(name);
		if (o == null)
			Console.WriteLine("no active object named " + name);
		return o;
	}

	static void Press(string name)
	{
		// An unknown name leaves pointerOver null, so the frame sends no OnMouseDown.
		Engine.pointerOver = Find(name);
		Engine.pointerDown = true;
		Frames(1);
	}

	static void Release()
	{
		Engine.pointerDown = false;
		Frames(1);
	}

	static string Describe(GameObject o)
	{
		var s = o.name + " pos " + o.transform.position + " scale " + o.transform.localScale;
		var text = o.GetComponent<TextMesh>();
		if (text != null)
			s += " text \"" + text.text + "\" alpha " + text.color.a.ToString("F2", CultureInfo.InvariantCulture);
		var sprite = o.GetComponent<SpriteRenderer>();
		if (sprite != null)
			s += " sprite " + sprite.sprite?.name + (sprite.enabled ? "" : " hidden");
		var sound = o.GetComponent<AudioSource>();
		if (sound != null)
			s += (sound.isPlaying ? " sound playing" : "") + (sound.mute ? " muted" : "");
		if (o.GetComponent<ParticleSystem>()?.isPlaying == true)
			s += " particles playing";
		return s;
	}
}
