/*
 * Plays background music and sound effects through three AudioSources, with static flags that
 * switch music and effects off. Start keeps the first instance alive across scene loads and
 * destroys any later component. In both cases it then loops _soundBG1 on the kept instance.
 * Effects play only while m_isSoundSFX is true and music only while m_isSoundMusic is true, and a
 * null clip is ignored. The stop, pause and resume methods act only on the background source.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundEngine : MonoBehaviour
{
	public AudioClip _soundBG1, _soundBG2,_soundClick,_soundThrought;
    public AudioClip _soundPull ,_soundtickStone,_soundTickGold, _soundTickMouse,_soundTickDiaMond;
    public AudioClip _soundTickHightScore, _soundTickLowScore, _soundCoin1,_soundCoin2,_soundBoom;
    public AudioClip _soundLose, _soundWin;


    public AudioSource _AUdioSourceBG;
	public AudioSource _AUdioSourceSFX1;
	public AudioSource _AUdioSourceSFX2;

	/// <summary>
	/// Static, so the settings are shared by every use of the class.
	/// </summary>
	public static bool m_isSoundSFX = true;
	public static bool m_isSoundMusic = true;

	public static SoundEngine instance;


    // Use this for initialization
    void Start()
	{
		if (instance != null)
		{
			Debug.Log("Destroy This");
			Destroy(this);
		}
		else
		{
			DontDestroyOnLoad(this);
			instance = this;
		}
		// This runs in both branches, so a duplicate's Start also restarts _soundBG1 on the kept
		// instance.
		getInstance().PlayLoop(getInstance()._soundBG1);
	}

	public static SoundEngine getInstance()
	{
		if (instance == null)
		{
			instance = new SoundEngine();
		}
		return instance;
	}

	public void PlayOneShot(AudioSource src, AudioClip e,bool isLoop)
	{
		if (e == null)
		{
            return;
		}

        
        if (m_isSoundSFX)
        {
            // A looping effect replaces whatever clip the source had. A one-shot effect is layered
            // on the source, so overlapping effects do not cut each other off.
            if (isLoop == true)
            {
                src.clip = e;
                src.loop = true;
                src.Play();

            }
            else
            {
                src.PlayOneShot(e);
            }
        }

	}

    /// <summary>
    /// Always plays on _AUdioSourceSFX1.
    /// </summary>
    public void PlayOneShot( AudioClip e )
    {
        if ( e == null)
        {
            return;
        }
        if (m_isSoundSFX)
        {
            
                _AUdioSourceSFX1.PlayOneShot(e);
            
        }
     }

    public void PlayLoop(AudioClip e)
	{
        
		// Also skips playback when no background source is assigned.
		if (m_isSoundMusic && _AUdioSourceBG != null && e != null)
		{
			_AUdioSourceBG.clip = e;
			_AUdioSourceBG.loop = true;
			_AUdioSourceBG.Play();
		}
	}

	public void stopSound(  )
	{
		_AUdioSourceBG.Stop();
	}

	public void PauseSound(  )
	{
		_AUdioSourceBG.Pause();
	}

	public void ResumeSound(  )
	{
		_AUdioSourceBG.UnPause();
	}

	// Update is called once per frame
	void Update()
	{
	}
}
