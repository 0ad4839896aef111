// Stand-in for the UnityEngine API (not the engine): components that only hold the state the scripts and the host
// read back. Nothing is drawn, no clip or sound plays and nothing collides; Texture2D.EncodeToPNG writes a real PNG
// of its pixels, which are blank because there is no renderer to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>Screen pixels to world units for an unrotated orthographic camera; z is the distance ahead.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(
				c.x + (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize,
				c.z + p.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		/// <summary>Translates by the motion; there is nothing to collide with.</summary>
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => parameters[name] = value;

		/// <summary>Also reads a trigger, which stays set until ResetTrigger since no clip consumes it.</summary>
		public bool GetBool(string name) => parameters.TryGetValue(name, out bool v) && v;

		public void SetTrigger(string name) => parameters[name] = true;

		public void ResetTrigger(string name) => parameters[name] = false;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		/// <summary>Seconds simulated so far.</summary>
		public float time { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		public void Clear()
		{
		}

		public void Simulate(float t, bool withChildren, bool restart) => time = restart ? t : time + t;
	}

	public class AudioSource : Behaviour
	{
		float volume_ = 1f;

		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public float volume { get => volume_; set => volume_ = Mathf.Clamp01(value); }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class AudioLowPassFilter : Behaviour
	{
	}

	public enum TextureFormat
	{
		RGB24 = 3,
	}

	public class Texture2D : Object
	{
		readonly Color32[] pixels;

		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		/// <summary>Copies the screen's pixels, which stay black: there is no renderer.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height && destY + y < height; y++)
			{
				for (int x = 0; x < (int)source.width && destX + x < width; x++)
				{
					pixels[(destY + y) * width + destX + x] = new Color32(0, 0, 0, 255);
				}
			}
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				// PNG rows run top to bottom; texture rows run bottom to top.
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < width; x++)
					{
						Color32 c = pixels[y * width + x];
						z.WriteByte(c.r);
						z.WriteByte(c.g);
						z.WriteByte(c.b);
					}
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[12 + data.Length];
			BigEndian(b, 0, data.Length);
			for (int i = 0; i < 4; i++)
			{
				b[4 + i] = (byte)type[i];
			}
			Array.Copy(data, 0, b, 8, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			BigEndian(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}
}
