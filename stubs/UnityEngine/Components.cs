// A stand-in for the Unity engine (4.x script API): the built-in components that the scripts use
// (sprites and textures, renderers, camera, 2D colliders, animator, audio), written from the
// scripts' calls and the engine's documented behaviour. Nothing is drawn or heard: each keeps its
// state, and a sound that starts or stops prints one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		readonly Color[] pixels;
		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		// (0, 0) is the bottom-left pixel; coordinates outside wrap around.
		int Index(int x, int y) { return ((y % height + height) % height) * width + (x % width + width) % width; }
		public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void Apply() { }

		internal Texture2D Copy()
		{
			var copy = new Texture2D(width, height);
			pixels.CopyTo(copy.pixels, 0);
			return copy;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = texture.name };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	// 100 pixels make one world unit, about the screen's centre at the camera's x and y.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return World.components.OfType<Camera>().FirstOrDefault(c => c.enabled && !c.destroyed && c.gameObject.activeInHierarchy); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 at = transform.position;
			return new Vector3(at.x + (position.x - Screen.width / 2f) / 100f, at.y + (position.y - Screen.height / 2f) / 100f, at.z + position.z);
		}
	}

	public class Collider2D : Behaviour
	{
		public virtual bool OverlapPoint(Vector2 point) { return false; }
		internal virtual bool Overlaps(Collider2D other) { return false; }
	}

	// A box of size (default 1 x 1) about the object's position plus offset, scaled by localScale.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		void Bounds(out float minX, out float minY, out float maxX, out float maxY)
		{
			Vector3 p = transform.position, s = transform.localScale;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			float hx = Math.Abs(size.x * s.x) / 2, hy = Math.Abs(size.y * s.y) / 2;
			minX = cx - hx; maxX = cx + hx; minY = cy - hy; maxY = cy + hy;
		}

		public override bool OverlapPoint(Vector2 point)
		{
			if (!enabled || destroyed || !gameObject.activeInHierarchy) return false;
			Bounds(out float minX, out float minY, out float maxX, out float maxY);
			return point.x >= minX && point.x <= maxX && point.y >= minY && point.y <= maxY;
		}

		internal override bool Overlaps(Collider2D other)
		{
			if (!(other is BoxCollider2D box)) return false;
			Bounds(out float ax, out float ay, out float aX, out float aY);
			box.Bounds(out float bx, out float by, out float bX, out float bY);
			return ax <= bX && bx <= aX && ay <= bY && by <= aY;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		// The scripts cast with a zero direction: the hit is the collider drawn on top at the origin.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D { collider = World.TopColliderAt(origin) };
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		[NonSerialized] float delay = -1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			delay = -1;
			if (clip == null) return;
			isPlaying = true;
			Console.WriteLine("sound: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void PlayDelayed(float delay) { this.delay = delay; }

		public void Stop()
		{
			delay = -1;
			if (isPlaying) Console.WriteLine("sound stopped: " + clip.name);
			isPlaying = false;
		}

		internal void Tick(float dt)
		{
			if (delay < 0) return;
			delay -= dt;
			if (delay <= 1e-4f) Play();
		}
	}
}
