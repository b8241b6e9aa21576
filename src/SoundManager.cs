/*
 * Each method puts a clip from its array, chosen by index, on one AudioSource, so a new call on
 * that source replaces what it was playing. source1 starts at once at the given volume, and the
 * others start after a delay. Only the first copy keeps obj and starts the background music.
 */
using UnityEngine;

/// <summary>
/// Music, effects and the bike's engine sound; kept across scene loads, a second copy destroys itself.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;
	public AudioSource bgSource, source1, source2, source3, bikeSource;
	public AudioClip[] clips1, clips2, clips3, bikeClips;

	void Awake ()
	{
		// Returning here keeps a later copy from taking obj or restarting the music.
		if (obj != null && obj != this) {
			Destroy (gameObject);
			return;
		}
		obj = this;
		DontDestroyOnLoad (gameObject);
		bgSource.Play ();
	}

	public void StopBgM ()
	{
		bgSource.Stop ();
	}

	public void PlaySource1Clip (int index, float volume)
	{
		source1.clip = clips1 [index];
		source1.volume = volume;
		source1.Play ();
	}

	public void PlaySource2Clip (int index, float delay)
	{
		source2.clip = clips2 [index];
		source2.PlayDelayed (delay);
	}

	public void PlaySource3Clip (int index, float delay, string label)
	{
		Debug.Log ("sound " + label);
		source3.clip = clips3 [index];
		source3.PlayDelayed (delay);
	}

	public bool IsSource2Playing ()
	{
		return source2.isPlaying;
	}

	public void StopSource2 ()
	{
		source2.Stop ();
	}

	public void playBikeSound (int index, float delay, bool loop)
	{
		bikeSource.clip = bikeClips [index];
		bikeSource.loop = loop;
		bikeSource.PlayDelayed (delay);
	}

	public void stopBikeSound ()
	{
		bikeSource.Stop ();
	}

	// The level editor's button sound.
	public void Checksound (int index)
	{
		// Plays at full volume 1 on source1.
		PlaySource1Clip (index, 1);
	}
}
