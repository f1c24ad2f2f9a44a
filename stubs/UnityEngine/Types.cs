// Stand-in for Unity's value types, assets and components that the game's scripts use
// (UnityEngine.dll, UnityEngine.UI.dll). No renderer, mixer or animation clips here: each keeps the
// state that the game sets on it.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c) {
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 360 by 640 here, while Unity gives the actual screen or window size in pixels.
		/// </summary>
		public static int width { get { return 360; } }
		public static int height { get { return 640; } }
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	/// <summary>Keeps the state it was last told to play.</summary>
	public class Animator : Behaviour {
		public float speed { get; set; } = 1f;
		public string state { get; private set; }

		public void Play(string stateName, int layer, float normalizedTime) {
			state = stateName;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1f;
		public float volume { get; set; } = 1f;

		/// <summary>
		/// Plays nothing here; in Unity this starts the clip.
		/// </summary>
		public void Play() {
		}
	}

	public enum TextureFormat {
		RGB24 = 3
	}

	/// <summary>There is no renderer, so the screen that ReadPixels reads is blank.</summary>
	public class Texture2D : Object {
		readonly int width, height;
		readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		public void ReadPixels(Rect source, int destX, int destY) {
		}

		public void Apply() {
		}

		public byte[] EncodeToPNG() {
			using (var png = new MemoryStream()) {
				new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
				return png.ToArray();
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class Image : Behaviour {
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}
}
