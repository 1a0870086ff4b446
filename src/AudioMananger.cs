using UnityEngine;

// This class acts as a central location for all sounds used within the scene
// The AudioManager has been implemented as a Singleton, for more information on the Singleton pattern,
// please see this wiki article: http://en.wikipedia.org/wiki/Singleton_pattern
public class AudioMananger : MonoBehaviour
{

	/// <summary>
	/// The first Awake sets this. Later copies destroy their own GameObject.
	/// </summary>
	public static AudioMananger instancieAudioMananger = null;	//Allows other scripts to call instancieAudioMananger functions.
	public AudioSource efxSounds;				//Drag a reference to the audio source which will play the sound effects.
	public AudioSource musicSound;				//Drag a reference to the audio source which will play the music.
	public AudioSource flechaSound;				//Drag a reference to the audio source which will play the arrow sounds.
	public AudioSource Inimigo3Sound;				//Drag a reference to the audio source which will play the enemy sounds.
	
	public AudioClip musica1_fase;      
	public AudioClip musica2_fase;      
	public AudioClip musica3_fase;      
	public AudioClip musica4_fase;      
	public AudioClip fase5;      
	
	public float lowPitcthRange = .95f;			//The lowest a sound effect will be randomly pitched.
	public float hightPitchRange = 1.05f;		//The highest a aund effect will be randomly pitched.


	// Awake is always called before any Start functions
	void Awake()
	{
		//Check if instancieAudioMananger exists
		if (instancieAudioMananger == null)
		{
			//if not, set instancieAudioMananger to this
			instancieAudioMananger = this;
		}
		//If instancieAudioMananger already exists and it's not this:
		else if (instancieAudioMananger != this)
		{
			//Then destroy this. This enforces our singleton pattern so there can only be one instancieAudioMananger.
			Destroy(gameObject);   
		}
                    
		//Set SoundManager to DontDestroyOnLoad so that it won't be destroyed when reloading our scene.
		DontDestroyOnLoad(gameObject);
	}

	public void TemSom()
	{
		// Only the value 1 unmutes. A missing key reads 0, so all four sources stay muted until it
		// is set to 1 and this is called again.
		if(PlayerPrefs.GetInt("TemSom") == 1)
		{
			efxSounds.mute = false;
			musicSound.mute = false;
			flechaSound.mute = false;
			Inimigo3Sound.mute = false;
		}else{
			efxSounds.mute = true;
			musicSound.mute = true;
			flechaSound.mute = true;
			Inimigo3Sound.mute = true;
		}
	}


	//Used to play single sound clips.
	public void PlaySingle(AudioClip clip)
	{
		// The pitch is picked between 0.95 and 1.05, a variation of about 5% either way.
		float randomPitch = Random.Range(lowPitcthRange, hightPitchRange);
		//Set the clip of our efxSource audio source to the clip passed in as a parameter.
		efxSounds.clip = clip;

		efxSounds.pitch = randomPitch;
		// Each source holds one clip. Calling Play again replaces the clip and restarts, cutting
		// off the sound already playing.
		efxSounds.Play();
	}

	
	//Used to play single sound clips.
	public void PlaySingleFlecha(AudioClip clip)
	{
		float randomPitch = Random.Range(lowPitcthRange, hightPitchRange);
		//Set the clip of our flechaSound audio source to the clip passed in as a parameter.
		flechaSound.clip = clip;

		flechaSound.pitch = randomPitch;
		// Arrow sounds use their own source, so they do not cut off general effects.
		flechaSound.Play();
	}

	//Used to play single sound clips.
	public void PlaySingleInimigo3(AudioClip clip)
	{
		float randomPitch = Random.Range(lowPitcthRange, hightPitchRange);
		//Set the clip of our Inimigo3Sound audio source to the clip passed in as a parameter.
		Inimigo3Sound.clip = clip;

		Inimigo3Sound.pitch = randomPitch;
		// Enemy sounds also have their own source for the same reason.
		Inimigo3Sound.Play();
	}

	//Used to play single sound clips.
	public void PlaySingleMusic(AudioClip clip)
	{
		//Set the clip of our musicSound audio source to the clip passed in as a parameter.
		musicSound.clip = clip;
		// Music keeps its current pitch and is never randomized.
		musicSound.Play();
	}
	
	//RandomizeSfx chooses randomly between various audio clips and slightly changes their pitch.
	public void RandomaizeSFX (params AudioClip[] clips)
	{
		//Generate a random number between 0 and the length of our array of clips passed in.
		int randomIndex = Random.Range(0, clips.Length);

		//Choose a random pitch to play back our clip at between our high and low pitch ranges.
		float randomPitch = Random.Range(lowPitcthRange, hightPitchRange);
		
		//Set the pitch of the audio source to the randomly chosen pitch.
		efxSounds.clip = clips[randomIndex];
		// The integer Range excludes its maximum, giving 0..Length-1. An empty clips array gives
		// index 0 and throws.
		efxSounds.pitch = randomPitch;
		
		//Play the clip.
		efxSounds.Play();

	}
}
