/*
 * Renders the subclass's camera once into a texture 1/downsample the size of the screen, for
 * example 320×180 on a 1280×720 screen with 4. It blurs that texture horizontally and then
 * vertically into blurred, and then calls DoAtEnd, which by default removes this component.
 */
using UnityEngine;

public abstract class ScreenBlurBase : MonoBehaviour
{
	public int downsample = 4;

	public int radius = 2;

	protected Camera sourceCamera;

	Texture2D blurred;

	protected abstract void InitCamera();

	void Start()
	{
		InitCamera();
		Texture2D shot = new Texture2D(Screen.width / downsample, Screen.height / downsample);
		sourceCamera.targetTexture = shot;
		sourceCamera.Render();
		sourceCamera.targetTexture = null;
		// Two one-dimensional passes make a square box blur: radius 2 averages a 5×5 block at 10
		// reads per pixel instead of 25.
		blurred = BoxBlur(BoxBlur(shot, 1, 0), 0, 1);
		DoAtEnd();
	}

	Texture2D BoxBlur(Texture2D source, int dx, int dy)
	{
		Texture2D result = new Texture2D(source.width, source.height);
		for (int y = 0; y < source.height; y++)
		{
			for (int x = 0; x < source.width; x++)
			{
				Color sum = Color.clear;
				for (int i = -radius; i <= radius; i++)
				{
					sum += source.GetPixel(Mathf.Clamp(x + i * dx, 0, source.width - 1), Mathf.Clamp(y + i * dy, 0, source.height - 1));
				}
				result.SetPixel(x, y, sum * (1f / (2 * radius + 1)));
			}
		}
		return result;
	}

	protected Texture GetBlurredTexture()
	{
		return blurred;
	}

	protected virtual void DoAtEnd()
	{
		Destroy(this);
	}
}
