// Stand-in for the Unity engine's Terrain, TerrainData and SplatPrototype (not the real engine): heights and alphamaps are kept as data, nothing is drawn.
using System;

namespace UnityEngine
{
	public class Terrain : Behaviour
	{
		public TerrainData terrainData = new TerrainData();
		public float basemapDistance = 1000f;
	}

	public class SplatPrototype
	{
		public Texture2D texture;
		public Vector2 tileSize = new Vector2(15f, 15f);
		public Vector2 tileOffset;
	}

	public class TerrainData : Object
	{
		public Vector3 size = new Vector3(1000f, 600f, 1000f);
		public SplatPrototype[] splatPrototypes = new SplatPrototype[0];
		/// <summary>
		/// Both resolutions are fixed here; Unity lets them be changed through heightmapResolution
		/// and alphamapResolution.
		/// </summary>
		const int heightRes = 65;
		const int alphaRes = 64;
		float[,] heights = new float[heightRes, heightRes];
		float[,,] alphamaps = new float[alphaRes, alphaRes, 0];

		public int alphamapWidth => alphaRes;
		public int alphamapHeight => alphaRes;

		public float[,] GetHeights(int xBase, int yBase, int width, int height)
		{
			float[,] result = new float[height, width];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					result[y, x] = heights[yBase + y, xBase + x];
				}
			}
			return result;
		}

		public void SetHeights(int xBase, int yBase, float[,] values)
		{
			for (int y = 0; y < values.GetLength(0); y++)
			{
				for (int x = 0; x < values.GetLength(1); x++)
				{
					heights[yBase + y, xBase + x] = Mathf.Clamp01(values[y, x]);
				}
			}
		}

		public float GetInterpolatedHeight(float x, float y)
		{
			float fx = Mathf.Clamp01(x) * (heightRes - 1);
			float fy = Mathf.Clamp01(y) * (heightRes - 1);
			int x0 = Math.Min((int)fx, heightRes - 2);
			int y0 = Math.Min((int)fy, heightRes - 2);
			float tx = fx - x0;
			float ty = fy - y0;
			float bottom = heights[y0, x0] + (heights[y0, x0 + 1] - heights[y0, x0]) * tx;
			float top = heights[y0 + 1, x0] + (heights[y0 + 1, x0 + 1] - heights[y0 + 1, x0]) * tx;
			return (bottom + (top - bottom) * ty) * size.y;
		}

		public float[,,] GetAlphamaps(int x, int y, int width, int height)
		{
			int layers = alphamaps.GetLength(2);
			float[,,] result = new float[height, width, layers];
			for (int i = 0; i < height; i++)
			{
				for (int j = 0; j < width; j++)
				{
					for (int k = 0; k < layers; k++)
					{
						result[i, j, k] = alphamaps[y + i, x + j, k];
					}
				}
			}
			return result;
		}

		public void SetAlphamaps(int x, int y, float[,,] map)
		{
			int layers = map.GetLength(2);
			if (layers > splatPrototypes.Length)
			{
				throw new ArgumentException("SetAlphamaps: " + layers + " layers but " + splatPrototypes.Length + " splat prototypes");
			}
			if (layers != alphamaps.GetLength(2))
			{
				alphamaps = new float[alphaRes, alphaRes, layers];
			}
			for (int i = 0; i < map.GetLength(0); i++)
			{
				for (int j = 0; j < map.GetLength(1); j++)
				{
					for (int k = 0; k < layers; k++)
					{
						alphamaps[y + i, x + j, k] = map[i, j, k];
					}
				}
			}
		}
	}
}
