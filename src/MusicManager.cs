using UnityEngine;

/// <summary>
/// MusicManager.
/// Plays the game's music through its AudioSource.
/// </summary>
public class MusicManager : MonoBehaviour
{
	public bool IsMusicPlaying()
	{
		return audio.isPlaying;
	}

	public void PlayMusic()
	{
		audio.Play();
	}
}
