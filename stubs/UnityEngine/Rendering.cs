// Stand-in for the Unity engine's rendering objects (not the real engine): Material, Renderer, Shader, RenderSettings, Camera and textures hold values, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Color color
		{
			get
			{
				return GetColor("_Color");
			}
			set
			{
				SetColor("_Color", value);
			}
		}

		public void SetColor(string name, Color value)
		{
			colors[name] = value;
		}

		public Color GetColor(string name)
		{
			Color c;
			return colors.TryGetValue(name, out c) ? c : Color.clear;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public static class Shader
	{
		static Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		static Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		static HashSet<string> keywords = new HashSet<string>();

		public static void SetGlobalTexture(string name, Texture value)
		{
			textures[name] = value;
		}

		public static Texture GetGlobalTexture(string name)
		{
			Texture t;
			return textures.TryGetValue(name, out t) ? t : null;
		}

		public static void SetGlobalVector(string name, Vector4 value)
		{
			vectors[name] = value;
		}

		public static Vector4 GetGlobalVector(string name)
		{
			Vector4 v;
			return vectors.TryGetValue(name, out v) ? v : Vector4.zero;
		}

		public static void EnableKeyword(string keyword)
		{
			keywords.Add(keyword);
		}

		public static void DisableKeyword(string keyword)
		{
			keywords.Remove(keyword);
		}

		public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);

		internal static void ResetStatics()
		{
			textures.Clear();
			vectors.Clear();
			keywords.Clear();
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static float fogDensity = 0.01f;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
		public Texture2D targetTexture;
		float mAspect;

		public float aspect
		{
			get
			{
				return mAspect > 0f ? mAspect : (float)Screen.width / Screen.height;
			}
			set
			{
				mAspect = value;
			}
		}

		public void Render()
		{
			// This throws when targetTexture is null, where Unity would render to the screen;
			// otherwise every pixel just becomes backgroundColor.
			Array.Fill(targetTexture.pixels, backgroundColor);
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public sealed class Texture2D : Texture
	{
		public Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y)
		{
			// Coordinates always wrap here, while Unity wraps or clamps them according to the
			// texture's wrapMode.
			return pixels[Wrap(y, height) * width + Wrap(x, width)];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[Wrap(y, height) * width + Wrap(x, width)] = color;
		}

		public void SetPixels(Color[] colors)
		{
			Array.Copy(colors, pixels, pixels.Length);
		}

		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * width - 0.5f;
			float fy = v * height - 0.5f;
			int x = (int)Math.Floor(fx);
			int y = (int)Math.Floor(fy);
			float tx = fx - x;
			float ty = fy - y;
			Color bottom = Color.Lerp(GetPixel(x, y), GetPixel(x + 1, y), tx);
			Color top = Color.Lerp(GetPixel(x, y + 1), GetPixel(x + 1, y + 1), tx);
			return Color.Lerp(bottom, top, ty);
		}

		static int Wrap(int i, int n)
		{
			i %= n;
			return i < 0 ? i + n : i;
		}
	}
}
