// Stand-in of the Unity engine (textures, audio, text assets, Resources, AssetBundle, WWW, PlayerPrefs):
// not the engine itself. Assets come from plain files: PNG images (their real size is read),
// .bytes/.txt text assets, audio files; an asset bundle is a zip archive of such files.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		internal static Texture2D FromPng(string name, byte[] data)
		{
			// PNG: 8-byte signature, then the IHDR chunk with width and height (big endian).
			if (data != null && data.Length >= 10 && data[0] == (byte)'G' && data[1] == (byte)'I' && data[2] == (byte)'F')
			{
				// GIF: width and height (little endian) follow the 6-byte signature.
				return new Texture2D(data[6] | (data[7] << 8), data[8] | (data[9] << 8)) { name = name };
			}
			if (data == null || data.Length < 24 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G')
			{
				return null;
			}
			int w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			int h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			Texture2D t = new Texture2D(w, h);
			t.name = name;
			return t;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Material(string name) { this.name = name; }
		public bool SetPass(int pass)
		{
			StandIn.Engine.material = this;
			return true;
		}
	}

	public class AudioClip : Object
	{
		public int bytes { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		/// <summary>
		/// Stays true until Stop is called: unlike Unity, where it turns false once a clip that
		/// does not loop has finished, nothing here plays the clip out.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			StandIn.Engine.Sound("play " + (clip != null ? clip.name : "(none)") + (loop ? " loop" : ""));
		}

		public void Stop()
		{
			isPlaying = false;
			StandIn.Engine.Sound("stop " + (clip != null ? clip.name : "(none)"));
		}

		public void PlayOneShot(AudioClip clip)
		{
			StandIn.Engine.Sound("shot " + (clip != null ? clip.name : "(none)"));
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
	}

	public static class Resources
	{
		// Nothing is held apart from the objects themselves: unloading lets the collector have them.
		public static void UnloadAsset(Object assetToUnload) { }

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(StandIn.Engine.resourcesPath, Path.GetDirectoryName(path) ?? "");
			string file = Path.GetFileName(path);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			foreach (string f in Directory.GetFiles(dir, file + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(f) != file)
				{
					continue;
				}
				Object o = StandIn.Engine.MakeAsset(file, Path.GetExtension(f), File.ReadAllBytes(f), systemTypeInstance);
				if (o != null)
				{
					return o;
				}
			}
			return null;
		}

		/// <summary>
		/// Frees nothing and only hands back a new operation, whereas Unity unloads the assets that
		/// nothing references any more.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}
	}

	public class AssetBundle : Object
	{
		readonly Dictionary<string, KeyValuePair<string, byte[]>> entries = new Dictionary<string, KeyValuePair<string, byte[]>>();

		internal static AssetBundle FromZip(byte[] data)
		{
			try
			{
				AssetBundle b = new AssetBundle();
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry e in zip.Entries)
					{
						if (e.Length == 0 && e.FullName.EndsWith("/"))
						{
							continue;
						}
						MemoryStream m = new MemoryStream();
						using (Stream s = e.Open())
						{
							s.CopyTo(m);
						}
						string n = Path.GetFileNameWithoutExtension(e.Name);
						b.entries[n.ToLowerInvariant()] = new KeyValuePair<string, byte[]>(Path.GetExtension(e.Name), m.ToArray());
					}
				}
				return b;
			}
			catch (InvalidDataException)
			{
				return null;
			}
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			KeyValuePair<string, byte[]> e;
			// Unity finds an asset by its name with or without the file's extension.
			if (!entries.TryGetValue(name.ToLowerInvariant(), out e) && !entries.TryGetValue(Path.GetFileNameWithoutExtension(name).ToLowerInvariant(), out e))
			{
				return null;
			}
			return StandIn.Engine.MakeAsset(name, e.Key, e.Value, typeof(T)) as T;
		}

		/// <summary>
		/// The argument is ignored: objects already loaded from the bundle stay usable, whereas
		/// Unity destroys them when it is true.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			entries.Clear();
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient();
		byte[] data;

		public string url { get; }
		public string error { get; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public byte[] bytes { get { return data; } }

		/// <summary>
		/// Fetches the whole response before the constructor returns, so isDone and progress are
		/// fixed; Unity's WWW downloads in the background.
		/// </summary>
		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("http://") || url.StartsWith("https://"))
				{
					HttpResponseMessage r = http.GetAsync(url).GetAwaiter().GetResult();
					if (!r.IsSuccessStatusCode)
					{
						error = ((int)r.StatusCode) + " " + r.ReasonPhrase;
					}
					else
					{
						data = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					}
				}
				else
				{
					data = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url);
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public Texture2D texture
		{
			get
			{
				Texture2D t = Texture2D.FromPng(Path.GetFileNameWithoutExtension(url), data);
				return t ?? new Texture2D(8, 8) { name = "?" };
			}
		}

		public AssetBundle assetBundle { get { return data == null ? null : AssetBundle.FromZip(data); } }

		// Lets the downloaded bytes go.
		public void Dispose() { data = null; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values()
		{
			string path = StandIn.Engine.prefsPath;
			if (values == null || loadedFrom != path)
			{
				loadedFrom = path;
				values = File.Exists(path)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
					: new Dictionary<string, string>();
			}
			return values;
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Values().TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) { Values()[key] = value; }

		public static void DeleteKey(string key) { Values().Remove(key); }

		public static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(StandIn.Engine.prefsPath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(StandIn.Engine.prefsPath, JsonSerializer.Serialize(Values()));
		}

		internal static void Reset() { values = null; }
	}
}
