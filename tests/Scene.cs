using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageWriteSharp;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: an empty engine world, the scripts' static state as at launch,
// and what the stand-in prints caught for the asserts.
public abstract class Scene : IDisposable
{
	// The scripts' static fields as the game starts.
	static readonly (FieldInfo, object)[] Launch = typeof(Sound).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();

	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Scene()
	{
		Host.Reset();
		foreach (var (field, value) in Launch) field.SetValue(null, value);
		Console.SetOut(output);
	}

	public void Dispose() { Console.SetOut(console); }

	protected string Output { get { return output.ToString(); } }

	protected static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	protected static BoxCollider2D Box(GameObject go, float size = 1)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(size, size);
		return box;
	}

	protected static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	protected static Sprite Blank() { return Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f)); }

	// The camera at the origin, and BG with its effect sounds.
	protected static SoundEffect Stage()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject bg = Make("BG");
		bg.AddComponent<AudioSource>();
		SoundEffect sound = bg.AddComponent<SoundEffect>();
		sound.audio_start = Clip("start");
		sound.audio_ItemClean = Clip("item");
		sound.audio_Finish = Clip("finish");
		sound.audio_DoneAction = new[] { Clip("done") };
		return sound;
	}

	// The promotions' object, its connection check held at the given answer.
	protected static GameObject LoadAdsApp(bool connected)
	{
		GameObject app = Make("LoadAdsApp");
		TestConnect connect = app.AddComponent<TestConnect>();
		connect.enabled = false;
		connect.Connected = connected;
		return app;
	}

	// The pointer, given in world units (100 pixels a unit about the screen's centre).
	protected static void Press(Vector3 at) { Host.Press(640 + 100 * at.x, 360 + 100 * at.y); }
	protected static void Move(Vector3 at) { Host.Move(640 + 100 * at.x, 360 + 100 * at.y); }
	protected static void Release(Vector3 at) { Host.Release(640 + 100 * at.x, 360 + 100 * at.y); }
	protected static void Click(GameObject go) { Press(go.transform.position); Release(go.transform.position); }

	protected static void Drag(Vector3 from, Vector3 to)
	{
		Press(from);
		for (int i = 1; i <= 10; i++) Move(Vector3.Lerp(from, to, i / 10f));
		Release(to);
	}

	// Rubs: the pointer, pressed on the tool, goes back and forth over the point until done() or 600 frames.
	protected static void Rub(GameObject tool, Vector3 over, Func<bool> done)
	{
		Press(tool.transform.position);
		for (int i = 0; i < 600 && !done(); i++) Move(over + new Vector3(i % 2 * 0.1f, 0, 0));
		Release(over);
	}

	// Writes a file under the test's temporary folder and gives its file:// URL.
	protected static string FileUrl(string name, string text = null, byte[] png = null)
	{
		string path = Path.Combine(Path.GetTempPath(), "house-cleaning-tests", name);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		if (png != null) File.WriteAllBytes(path, png); else File.WriteAllText(path, text);
		return new Uri(path).AbsoluteUri;
	}

	// A 2 x 2 PNG: red top-left, green top-right, blue bottom-left, white bottom-right.
	protected static byte[] Png()
	{
		byte[] rgba = { 255, 0, 0, 255, 0, 255, 0, 255, 0, 0, 255, 255, 255, 255, 255, 255 };
		var stream = new MemoryStream();
		new ImageWriter().WritePng(rgba, 2, 2, ColorComponents.RedGreenBlueAlpha, stream);
		return stream.ToArray();
	}
}
