/*
 * Crossfades music tracks: FadeToMusic picks a track and starts it silent.
 */
using UnityEngine;

public class BackgroundMusicManager : MonoBehaviour
{
	public static BackgroundMusicManager instance;
	public AudioSource[] tracks;
	public int currentTrack;
	public float fadeSeconds = 2f;

	private void Awake()
	{
		instance = this;
	}

	public static void FadeToMusic(int track)
	{
		if (instance == null)
		{
			return;
		}
		instance.currentTrack = track;
		// The chosen track starts at volume 0 so that Update fades it in.
		AudioSource source = instance.tracks[track];
		if (!source.isPlaying)
		{
			source.volume = 0f;
			source.Play();
		}
	}

	private void Update()
	{
		for (int i = 0; i < tracks.Length; i++)
		{
			AudioSource source = tracks[i];
			// The current track rises toward 1 and the others fall toward 0 over fadeSeconds, and
			// a silent track is stopped.
			source.volume = Mathf.MoveTowards(source.volume, i == currentTrack ? 1f : 0f, Time.deltaTime / fadeSeconds);
			if (source.volume == 0f && source.isPlaying)
			{
				source.Stop();
			}
		}
	}
}
