// Stand-in for the Unity engine (not Unity itself): vectors, rectangles, cameras, colliders,
// particles, assets and the static engine services the game reads.
using System;
using System.Buffers.Binary;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	public record struct Rect(float x, float y, float width, float height);

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>A whole number from min up to, but not including, max.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>
	/// An orthographic camera: orthographicSize is half the height it sees, centred on its
	/// position, drawn into rect, a fraction of the screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject[] tagged = GameObject.FindGameObjectsWithTag("MainCamera");
				return tagged.Length > 0 ? tagged[0].GetComponent<Camera>() : null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float width = Screen.width * rect.width, height = Screen.height * rect.height;
			float pixels = height / (2 * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3(Screen.width * rect.x + width / 2 + offset.x * pixels, Screen.height * rect.y + height / 2 + offset.y * pixels, offset.z);
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	/// <summary>Stands for a particle system: a burst is printed.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit;

		public void Emit() => Console.WriteLine("particles: " + gameObject.name);
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>Stands for a sound source: what is heard is printed, while audible.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Sound(clip);
		}

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip sound) => Sound(sound);

		void Sound(AudioClip sound)
		{
			if (sound && !mute && AudioListener.volume > 0)
				Console.WriteLine("sound: " + sound.name);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("url: " + url);
	}

	public class WWW
	{
		/// <summary>Form encoding: a space becomes "+".</summary>
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
	}

	public static class Resources
	{
		/// <summary>The texture at Resources/path.png beside the program, or null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] png = File.ReadAllBytes(file);
			return new Texture { name = path, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
		}
	}
}
