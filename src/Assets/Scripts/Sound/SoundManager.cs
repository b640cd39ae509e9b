/*
 * Plays game audio through two sources: this object's AudioSource for effects and the assigned
 * BackgroundMusic source for music. Mute choices persist in PlayerPrefs by whether a key exists,
 * not by its value: a stored "SoundPP" means effects are muted, and a stored "MusicPP" means music
 * is off. Start applies the saved state, the two Mute methods flip it and rewrite the prompt in
 * BgText, and the remaining methods swap clips on the chosen source.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoSingleton<SoundManager>
{
    [Space(5)]
    [Header("SoundFX")]
    public AudioClip _buttonClick;
    public AudioClip _install_1;
    public AudioClip _install_2;
    public AudioClip _install_3;
    public AudioClip _popUpAppear;
    public AudioClip _CoinCollect;
    public AudioClip _TireScreech;
    public AudioClip _CrowdCheer;
    public AudioClip RaceStart;
    public AudioClip SelectTruck;

    [Header("Background")]
    [Space(5)]
    public AudioClip MenuSound;
    public AudioClip GamePlaySound;
    [Space(5)]
    [Header("Background AudioSource")]
    public AudioSource BackgroundMusic;
    private bool playmusic;
    /// <summary>
    /// True when effects are muted; mirrors whether "SoundPP" exists so MuteSound toggles from the
    /// saved state.
    /// </summary>
    private bool playsound;
    public Text BgText;

    private void Awake()
    {
        Instance = this;
    }


    // Start is called before the first frame update
    public void Start()
    {
      
        // Both lines read the same key, so the field and the source's mute flag start in
        // agreement.
        playsound = PlayerPrefs.HasKey("SoundPP");
        GetComponent<AudioSource>().mute = PlayerPrefs.HasKey("SoundPP");
        if (!PlayerPrefs.HasKey("MusicPP"))
        {
            BackgroundMusic.Play();
           
        }
        else
        {
           
            BackgroundMusic.Stop();
        }
    }


    public void MuteMusic()
    {
        // The key's presence, not its stored 1, decides the toggle, and BgText then offers the
        // opposite action.
        if (PlayerPrefs.HasKey("MusicPP"))
        {
            BackgroundMusic.Play();
            BgText.text = "Do you want to Mute Music?";
            PlayerPrefs.DeleteKey("MusicPP");
        }
        else
        {
            BackgroundMusic.Stop();
            BgText.text = "Do you want to UnMute Music?";
            PlayerPrefs.SetInt("MusicPP", 1);
        }
    }
    public void MuteSound()
    {
        playsound = !playsound;
        // Flipping first means true mutes the source and saves the key, so the next launch starts
        // muted.
        GetComponent<AudioSource>().mute = playsound;
        
        if (playsound)
        {
            BgText.text = "Do you want to UnMute Sound?";
            PlayerPrefs.SetInt("SoundPP", 1);
        }
        else
        {
            BgText.text = "Do you want to Mute Sound?";
            PlayerPrefs.DeleteKey("SoundPP");
        }
    }
    public void PlaySoundFx(AudioClip _clip)
    {
      
        // Reusing one source cuts off any effect still playing; while muted the clip still plays
        // silently.
        GetComponent<AudioSource>().clip = _clip;
            GetComponent<AudioSource>().Play();
        

    }

    public void PlayBackGround(AudioClip _clip)
    {
        BackgroundMusic.clip = _clip;
        BackgroundMusic.Play();
    }

   public void StopBackGround(AudioClip _clip,bool isSoundFx)
    {
        // isSoundFx picks the effect source; otherwise the background source is changed.
        if (isSoundFx)
        {
            GetComponent<AudioSource>().clip = _clip;
            GetComponent<AudioSource>().Stop();
        }
        else
        {
            BackgroundMusic.clip = _clip;
            BackgroundMusic.Stop();
        }
    }

    public void PlayDelay(AudioClip _clip,float _delay,bool isSoundFx)
    {
        if (isSoundFx)
        {
            GetComponent<AudioSource>().clip = _clip;
            // The delay is in seconds.
            GetComponent<AudioSource>().PlayDelayed(_delay);
        }
        else
        {
            BackgroundMusic.clip = _clip;
            BackgroundMusic.PlayDelayed(_delay);
        }

    }
}
