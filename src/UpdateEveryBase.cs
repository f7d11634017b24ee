/*
 * Runs UpdateEvery once every everyFrames frames, starting on the first one: with 5, that is
 * frames 0, 5 and 10.
 */
using UnityEngine;

public abstract class UpdateEveryBase : MonoBehaviour
{
	public int everyFrames = 5;

	private int frame;

	private void Update()
	{
		if (frame++ % everyFrames == 0)
		{
			UpdateEvery();
		}
	}

	protected abstract void UpdateEvery();
}
