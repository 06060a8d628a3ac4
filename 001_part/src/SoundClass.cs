/*
 * Plays the game's music and sound effects from one MonoBehaviour, which stores itself in the
 * static INSTANCE on Start so the static pause, resume and setEffectVolume methods can reach it.
 * Each sound has its own AudioSource, added to the game object the first time its play method runs
 * and reused after that. Stop methods do nothing when their source was never created. A new source
 * takes its volume from LevelsData: music uses soundVolume and effects use effectVolume, with
 * frying divided by 1.5 and wrong scaled by 0.7, and setEffectVolume reapplies those same ratios.
 * The static methods need Start to have run, because INSTANCE is null until then.
 */
using UnityEngine;

public class SoundClass : MonoBehaviour
{
	private AudioSource fryingEngine;
	/// <summary>
	/// True only between playFrying and stopFrying; pause and resume check it, so they touch the
	/// frying source only while it is meant to be playing.
	/// </summary>
	private bool frying = false;
	private AudioSource dropEngine;
	private AudioSource tickEngine;
	private AudioSource alarmEngine;
	private AudioSource coinEngine;
	private AudioSource menuEngine;
	private AudioSource confusedEngine1;
	private AudioSource confusedEngine2;
	private AudioSource wrongEngine;
	/// <summary>
	/// Set in Start; if several components start, the last one to run Start is the one the static
	/// methods use.
	/// </summary>
	public static SoundClass INSTANCE = null;
	public SoundClass()
	{
	}
	public void Start()
	{
		INSTANCE = this;
		// Start loads a different clip path from the one playMenu loads, so which clip plays
		// depends on which method creates menuEngine first.
		if (!menuEngine) 
		{
			menuEngine = gameObject.AddComponent<AudioSource>();
			menuEngine.playOnAwake = true;
			menuEngine.clip = (AudioClip)Resources.Load("Audio/MusicFor Kids Loop 1");
			menuEngine.volume = LevelsData.soundVolume;
			menuEngine.loop = true;
			menuEngine.Play();
		}
	}
	
	/// <summary>
	/// The frying flag keeps a playing loop from restarting; the AudioSource is added once and
	/// reused after a stop.
	/// </summary>
	public void playFrying()
	{
		if (frying)
		{
			return;
		}
		frying = true;
		
		if (!fryingEngine)
		{
			fryingEngine = gameObject.AddComponent<AudioSource>();
			fryingEngine.playOnAwake = false;			
			fryingEngine.clip = (AudioClip) Resources.Load("Audio/Frying a Meal");
			// Frying plays at effectVolume / 1.5, as setEffectVolume keeps it.
			fryingEngine.volume = LevelsData.effectVolume/1.5f;
			fryingEngine.loop = true;
		}
		fryingEngine.Play();			
	}
	
	public void stopFrying()
	{
		if (!frying)
		{
			return;
		}
		frying = false;
		// No null check is needed, because frying can only be true after playFrying has created
		// fryingEngine.
		fryingEngine.Stop();
	}
	
	public void playDrop()
	{
		if (!dropEngine)
		{
			dropEngine = gameObject.AddComponent<AudioSource>();
			dropEngine.playOnAwake = false;
			dropEngine.clip = (AudioClip) Resources.Load("Audio/click");
			dropEngine.volume=LevelsData.effectVolume;
		}
		dropEngine.Play();
	}
	
	public void playTicky()
	{
		if (!tickEngine)
		{
			// Unlike frying and menu, loop is left at its default here, so each call plays the
			// clip once.
			tickEngine = gameObject.AddComponent<AudioSource>();
			tickEngine.playOnAwake = false;
			tickEngine.clip = (AudioClip) Resources.Load("Audio/Stopwatch Loop");
			tickEngine.volume=LevelsData.effectVolume;
		}
		tickEngine.Play();
	}
	
	public void stopTicky()
	{
		if (tickEngine)
		{
			tickEngine.Stop();
		}
	}
	
	public void playAlarm()
	{
		if (!alarmEngine)
		{
			alarmEngine = gameObject.AddComponent<AudioSource>();
			alarmEngine.playOnAwake = false;
			alarmEngine.clip = (AudioClip) Resources.Load("Audio/alarm");
			alarmEngine.volume=LevelsData.effectVolume;
		}
		alarmEngine.Play();
	}
	
	public void stopAlarm()
	{
		if (alarmEngine)
		{
			alarmEngine.Stop();
		}
	}
	
	public void playCoin()
	{
		if (!coinEngine)
		{
			coinEngine = gameObject.AddComponent<AudioSource>();
			coinEngine.playOnAwake = false;
			coinEngine.clip = (AudioClip) Resources.Load("Audio/coin");
			coinEngine.volume=LevelsData.effectVolume;
		}
		coinEngine.Play();
    }
    private void pauseSound()
	{
		// Only the frying loop is paused; every other source keeps playing.
		if (frying)
		{
	   		fryingEngine.Pause();
		} 
	}

	public static void pause()
	{
		INSTANCE.pauseSound();
	}

	private void resumeSound()
	{
		if (frying)
		{
			// Play on a paused AudioSource continues from where Pause left it.
			fryingEngine.Play();
		}
	}

	public static void resume()
	{
		INSTANCE.resumeSound();
	}
	
	/// <summary>
	/// Example: with val 0.9, frying gets 0.6, wrong gets 0.63 and the others get 0.9. Sources not
	/// yet created ignore val and later read LevelsData.effectVolume. menuEngine is not touched;
	/// updateSoundVolume sets it.
	/// </summary>
	public static void setEffectVolume(float val)
	{
		if (INSTANCE.fryingEngine) INSTANCE.fryingEngine.volume = val / 1.5f;
		if (INSTANCE.dropEngine) INSTANCE.dropEngine.volume = val;
		if (INSTANCE.tickEngine) INSTANCE.tickEngine.volume = val;
		if (INSTANCE.alarmEngine) INSTANCE.alarmEngine.volume = val;
		if (INSTANCE.coinEngine) INSTANCE.coinEngine.volume = val;
		if (INSTANCE.confusedEngine1) INSTANCE.confusedEngine1.volume = val;
		if (INSTANCE.confusedEngine2) INSTANCE.confusedEngine2.volume = val;
		if (INSTANCE.wrongEngine) INSTANCE.wrongEngine.volume = val * 0.7f;
		
	}	
	
	public void playMenu()
	{
		if (!menuEngine)
		{
			menuEngine = gameObject.AddComponent<AudioSource>();
			menuEngine.playOnAwake = false;
			menuEngine.clip = (AudioClip) Resources.Load("Audio/Music For Kids Loop 1, preview");
			menuEngine.volume=LevelsData.soundVolume;
			menuEngine.loop = true;
		}
		// The isPlaying check keeps repeated calls from restarting the music loop.
		if (!menuEngine.isPlaying)
		{
			menuEngine.Play();
		}
	}
	
	public void updateSoundVolume()
	{
		// The value is read from LevelsData rather than passed in, so LevelsData.soundVolume must
		// be set before this call.
		if(menuEngine)
		{
			menuEngine.volume=LevelsData.soundVolume;
		}
	}
	public void stopMenu()
	{
		if (menuEngine)
		{
			menuEngine.Stop();
		}
	}	
	
	public void playConfusedEngine1()
	{
		if(!confusedEngine1)
		{
			confusedEngine1 = gameObject.AddComponent<AudioSource>();
			confusedEngine1.playOnAwake=false;
			confusedEngine1.clip = (AudioClip) Resources.Load("Audio/Confused");
			confusedEngine1.volume=LevelsData.effectVolume;
		}
		
		confusedEngine1.Play();
	}
	public void stopConfusedEngine1()
	{
		if(confusedEngine1)
		{
			confusedEngine1.Stop();
		}
	}
	
	public void playConfusedEngine2()
	{
		if(!confusedEngine2)
		{
			confusedEngine2 = gameObject.AddComponent<AudioSource>();
			confusedEngine2.playOnAwake=false;
			confusedEngine2.clip = (AudioClip) Resources.Load("Audio/Huh");
			confusedEngine2.volume=LevelsData.effectVolume;
		}
		
		confusedEngine2.Play();
	}
	public void stopConfusedEngine2()
	{
		if(confusedEngine2)
		{
			confusedEngine2.Stop();
		}
	}
	
	public void playWrong()
	{
		if(!wrongEngine)
		{
			wrongEngine = gameObject.AddComponent<AudioSource>();
			wrongEngine.playOnAwake=false;
			wrongEngine.clip = (AudioClip) Resources.Load("Audio/Wrong1");
			wrongEngine.volume=LevelsData.effectVolume * 0.7f;
		}
		wrongEngine.Play();
	}
	public void stopWrong()
	{
		if(wrongEngine)
		{
			wrongEngine.Stop();
		}
	} 
	
}
