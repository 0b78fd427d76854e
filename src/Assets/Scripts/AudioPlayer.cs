/*
 * Plays the named clip on this object's AudioSource; an unknown name plays nothing.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour 
{
	public AudioClip[] clips;

	public void playSound(string name)
	{
		foreach (AudioClip clip in clips)
		{
			if (clip.name == name)
			{
				audio.clip = clip;
				audio.Play();
			}
		}
	}
}
