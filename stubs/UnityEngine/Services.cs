// A stand-in for the Unity engine (4.x script API): the static services that the scripts call
// (application, input, time, preferences, random numbers, the log) and WWW, written from the
// scripts' calls and the engine's documented behaviour. Device effects print one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using StbImageSharp;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		/// <summary>
		/// This is fixed at false here, whereas Unity gives true inside its editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		public static NetworkReachability internetReachability
		{
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		/// <summary>
		/// This only prints here, whereas Unity opens the link; Quit below likewise only prints,
		/// whereas Unity's ends the player.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Console.WriteLine("Quit"); }

		// Every object not kept by DontDestroyOnLoad goes at the end of the frame.
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel: " + name);
			World.LoadLevel();
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("Vibrate"); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// This stores ints only and keeps them in memory; Unity's PlayerPrefs also stores floats
		/// and strings and keeps them between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max is never returned here, while Unity's float Range can
		/// return it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return World.Step * timeScale; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static bool down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 is ever down here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	// Fetches for real: file:// from disk, http(s):// with HttpClient (through HttpClient.DefaultProxy).
	public class WWW
	{
		readonly Task<(byte[] bytes, string error)> request;

		public WWW(string url)
		{
			request = url.StartsWith("file://") ? Task.FromResult(Read(url)) : Task.Run(() => Fetch(url));
		}

		static (byte[], string) Read(string url)
		{
			try { return (File.ReadAllBytes(new Uri(url).LocalPath), null); }
			catch (Exception e) { return (null, e.Message); }
		}

		static async Task<(byte[], string)> Fetch(string url)
		{
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				using HttpResponseMessage response = await client.GetAsync(url);
				if (!response.IsSuccessStatusCode) return (null, (int)response.StatusCode + " " + response.ReasonPhrase);
				return (await response.Content.ReadAsByteArrayAsync(), null);
			}
			catch (Exception e) { return (null, e.GetBaseException().Message); }
		}

		internal void Wait() { request.Wait(); }
		public void Dispose() { }
		public string error { get { return request.Result.error; } }
		public string text { get { return Encoding.UTF8.GetString(request.Result.bytes ?? new byte[0]); } }

		// PNG or JPEG, turned so that row 0 is the bottom row.
		public Texture2D texture
		{
			get
			{
				ImageResult image = ImageResult.FromMemory(request.Result.bytes, ColorComponents.RedGreenBlueAlpha);
				var tex = new Texture2D(image.Width, image.Height);
				for (int y = 0; y < image.Height; y++)
					for (int x = 0; x < image.Width; x++)
					{
						int i = ((image.Height - 1 - y) * image.Width + x) * 4;
						tex.SetPixel(x, y, new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f));
					}
				return tex;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class GraphicRaycaster : Behaviour
	{
		public enum BlockingObjects { None = 0, TwoD = 1, ThreeD = 2, All = 3 }
		public BlockingObjects blockingObjects;
	}
}
