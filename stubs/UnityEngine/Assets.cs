// Stand-in for Unity's assets and what shows or plays them: Texture, Texture2D, TextAsset, Font,
// AudioClip, AudioSource, GUITexture and Resources. Resources.Load reads the Resources folders
// copied beside the program; an asset's name is its path. Audio is printed, not played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		private readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }

		public void Apply() { }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	/// <summary>Prints each play, stop and pause with the clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		private bool playing;
		private float startedAt;

		private void Tell(string what) { Engine.Print("audio " + what + " " + (clip != null ? clip.name : "(no clip)")); }

		public void Play()
		{
			playing = true;
			startedAt = Time.time;
			Tell("play");
		}

		public void Stop()
		{
			playing = false;
			Tell("stop");
		}

		public void Pause()
		{
			playing = false;
			Tell("pause");
		}

		public bool isPlaying
		{
			get { return playing && (loop || clip == null || Time.time - startedAt < clip.length); }
		}
	}

	/// <summary>
	/// A texture shown at the transform's position (viewport units, y up) plus its pixelInset.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		internal void List(List<string> drawn)
		{
			if (texture == null) return;
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width + pixelInset.width, h = s.y * Screen.height + pixelInset.height;
			float x = p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x;
			float bottom = p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y;
			drawn.Add("guitexture \"" + texture.name + "\" " + GUI.Place(new Rect(x, Screen.height - bottom - h, w, h)));
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>The folder Resources.Load reads; Resources beside the program.</summary>
		private static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>A .png as a Texture2D, a .wav as an AudioClip, an .xml as a TextAsset; null where none is.</summary>
		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(Folder, path);
			if (File.Exists(file + ".png"))
			{
				byte[] png = File.ReadAllBytes(file + ".png");
				asset = new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
			}
			else if (File.Exists(file + ".wav"))
			{
				byte[] wav = File.ReadAllBytes(file + ".wav");
				int byteRate = BitConverter.ToInt32(wav, 28);
				asset = new AudioClip { length = (float)(wav.Length - 44) / byteRate };
			}
			else if (File.Exists(file + ".xml"))
			{
				asset = new TextAsset { text = File.ReadAllText(file + ".xml", Encoding.UTF8) };
			}
			else
			{
				return null;
			}
			asset.name = path;
			loaded[path] = asset;
			return asset;
		}

		private static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

		public static void UnloadAsset(Object asset) { }
	}
}
