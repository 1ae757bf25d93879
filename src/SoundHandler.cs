/*
 * Plays each hit or click clip once on this object's AudioSource, with Instance looking the
 * handler up once and caching it.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	private static SoundHandler _instance = null;

	public static SoundHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (SoundHandler)FindObjectOfType(typeof(SoundHandler));
			}
			return _instance;
		}
	}

	public AudioClip ButtonClick;
	public AudioClip HitBox;
	public AudioClip HitSteel;
	public AudioClip HitWood;
	public AudioClip HitTrafficLight;

	public void PlayButtonClick()
	{
		PlaySound(ButtonClick);
	}

	public void PlayHitBox()
	{
		PlaySound(HitBox);
	}

	public void PlayHitSteel()
	{
		PlaySound(HitSteel);
	}

	public void PlayHitWood()
	{
		PlaySound(HitWood);
	}

	public void PlayHitTRafficLight()
	{
		PlaySound(HitTrafficLight);
	}

	void PlaySound(AudioClip clip)
	{
		// This needs an AudioSource on the same object, since GetComponent gives null otherwise
		// and this call then throws NullReferenceException.
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
