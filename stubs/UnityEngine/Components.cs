// Stand-in for Unity's built-in components: Camera (orthographic ScreenToWorldPoint), and state-only
// audio, particles, text, sprites and colliders; nothing is drawn or heard.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		float? fixedAspect;

		public float aspect
		{
			get => fixedAspect ?? (float)Screen.width / Screen.height;
			set => fixedAspect = value;
		}

		/// <summary>
		/// Takes the first active object's Camera, enabled or not and with no tag check, unlike
		/// Unity, which returns an enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.activeObjects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(
			(p.x / Screen.width * 2 - 1) * orthographicSize * aspect, (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Behaviour { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Collider : Behaviour { }
}
