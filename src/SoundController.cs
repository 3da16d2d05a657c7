/*
 * Keeps the game's audio sources on one object that survives scene loads and is reached through
 * the static _instance. Two stored flags gate playback: KEY_SOUND covers the two music tracks and
 * SFX_KEY_SOUND covers the effects. Each Play method reads its flag at call time, while the Stop
 * methods act regardless of the flags. Starting either the background or the main menu track stops
 * the other. The enable and disable methods write the flags through MyUtils, so other scripts,
 * such as the settings menu, read the same state.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{

    /// <summary>
    /// Sources are assigned in the inspector; _stoveOn, _meltingLoopSound and
    /// _candyMeltPieceBoxLoopSound each have a matching Stop method alongside the two music tracks.
    /// </summary>
    public AudioSource _bgMusic, _mainmenuMusic, _BtnButtonTap, _doneEffect, _settingsButtonClicked, _goodJob, _finalDoneButton, _weldoneButtonTap;
    public AudioSource _toolbeginSound, _toolEndSound, _sideBarSound, _sideBarItemSelectSound, _stoveOn; 
    public AudioSource _stemRemoverSound, _appleDipSound, _bowlItemTransferSound, _meltingLoopSound,_candyMeltPieceBoxLoopSound, _appleFacePlateChangeSound, _sprinkleSound;
    /// <summary>
    /// Set in Awake; each instance that wakes overwrites it, so callers reach the most recently
    /// woken one.
    /// </summary>
    public static SoundController _instance;

    void Awake()
    {
        // Keeps the object, and any music it is playing, alive across scene loads.
        DontDestroyOnLoad(gameObject);
        _instance = this;
    }

    /// <summary>
    /// Only the flag changes; an effect that is already playing keeps playing.
    /// </summary>
    public void DisableSFXsound()
    {
        MyUtils.SetBool(MyConstants.SFX_KEY_SOUND, false);
    }

    public void EnableSFXsound()
    {
        MyUtils.SetBool(MyConstants.SFX_KEY_SOUND, true);
    }

    public void PlayBgMusic()
    {
        // With music turned off this does nothing, so callers can invoke it without checking the
        // flag first.
        if (MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            // Stops the menu track first so the two tracks never overlap.
            StopMainmenuMusic();
            _bgMusic.Play();
        }
      
    }

    public void StopBgMusic()
    {
        _bgMusic.Stop();
    }

    public void PlayMainmenuMusic()
    {
        if (MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            StopBgMusic();
            _mainmenuMusic.Play();
        }
    }

    public void StopMainmenuMusic()
    {
        _mainmenuMusic.Stop();
    }

    /// <summary>
    /// Stops both tracks, since either may be playing, then clears the flag so later Play calls
    /// stay silent.
    /// </summary>
    public void DisableBgMusic()
    {
        _bgMusic.Stop();
        _mainmenuMusic.Stop();
        MyUtils.SetBool(MyConstants.KEY_SOUND, false);
    }

    public void EnableBgMusic()
    {
        // The flag is set first because PlayBgMusic checks it; setting it afterwards would leave
        // the music off.
        MyUtils.SetBool(MyConstants.KEY_SOUND, true);
        PlayBgMusic();
    }

    public void PlayButtonTapSound()
    {
        // Every effect method follows this pattern: the SFX flag is read on each call, so a change
        // to it applies to the next sound.
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _BtnButtonTap.Play();
        }
    }

    public void PlayDoneEffectSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _doneEffect.Play();
        }
    }

    public void PlaySettingButtonClickedSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _settingsButtonClicked.Play();
        }
    }

    public void PlayGoodJobSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _goodJob.Play();
        }
    }

    public void PlayFinalDoneButtonSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _finalDoneButton.Play();
        }
    }

    public void PlayWeldoneButtonTapSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _weldoneButtonTap.Play();
        }
    }

    public void PlayToolBeginSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _toolbeginSound.Play();
        }
    }

    public void PlayToolEndSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _toolEndSound.Play();
        }
    }

    public void PlaySidebarSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _sideBarSound.Play();
        }
    }

    public void PlaySidebarSelectItemSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _sideBarItemSelectSound.Play();
        }
    }

    public void PlayStoveOnSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _stoveOn.Play();
        }
    }

    public void StopStoveOnSound()
    {
        // Stop methods skip the flag check, so a looping effect started before sounds were
        // disabled can still be stopped.
        _stoveOn.Stop();
    }

    public void PlayStemRemoverSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _stemRemoverSound.Play();
        }
    }

    public void PlayAppleDipSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _appleDipSound.Play();
        }
    }

    public void PlayBowlItemTransferSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _bowlItemTransferSound.Play();
        }
    }

    public void PlayMeltingSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _meltingLoopSound.Play();
        }
    }

    public void StopMeltingSound()
    {
        _meltingLoopSound.Stop();
    }

    public void PlayCandyMeltPieceBoxSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _candyMeltPieceBoxLoopSound.Play();
        }
    }

    public void StopCandyMeltPieceBoxSound()
    {
        _candyMeltPieceBoxLoopSound.Stop();
    }

    public void PlayFacePlateChangeSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _appleFacePlateChangeSound.Play();
        }
    }

    public void PlaySprinkleSound()
    {
        if (MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
        {
            _sprinkleSound.Play();
        }
    }


}
