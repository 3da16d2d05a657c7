/*
 * Runs a settings menu. The settings button slides the home and music buttons open or shut, and
 * the music button toggles background music stored under the sound key in PlayerPrefs.
 * settingBtnClick adds a TweenPosition to each button and flips settingClick, so the next click
 * reverses the motion. settigAnimFinish re-enables the settings button when the music tween ends
 * and destroys both tweens, so the next click adds fresh ones. Start and MusicBtnClick choose the
 * music sprite from the same stored flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingButtonsScript : MonoBehaviour {

    public GameObject settingBtn;
    public GameObject homeBtn, musicBtn;

    public Image imgMusicBtn;

    public Sprite musicOnSprite;
    public Sprite musicOffSprite;

    /// <summary>
    /// True means the menu is closed and the next click opens it.
    /// </summary>
    bool settingClick = true;

    // Use this for initialization
    void Start()
    {
        Debug.Log(musicOnSprite);

        if (MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            imgMusicBtn.sprite = musicOnSprite;
        }
        else if (!MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            imgMusicBtn.sprite = musicOffSprite;
        }
    }

    public void settingBtnClick()
    {
        // Blocking the button while tweens run stops a second click from adding more TweenPosition
        // components before settigAnimFinish removes them.
        settingBtn.GetComponent<Button>().interactable = false;

        if (settingClick)
        {
            settingClick = false;

            homeBtn.AddComponent<TweenPosition>();
            homeBtn.GetComponent<TweenPosition>().from = homeBtn.transform.localPosition;
            // Opening moves home 107 units and music 212 units down from their current local
            // positions, with music starting 0.2 seconds later so they slide out in turn.
            homeBtn.GetComponent<TweenPosition>().to = new Vector2(homeBtn.transform.localPosition.x, (homeBtn.transform.localPosition.y - 107f));
            homeBtn.GetComponent<TweenPosition>().duration = 0.2f;
            homeBtn.GetComponent<TweenPosition>().enabled = true;

            musicBtn.AddComponent<TweenPosition>();
            musicBtn.GetComponent<TweenPosition>().from = musicBtn.transform.localPosition;
            musicBtn.GetComponent<TweenPosition>().to = new Vector2(musicBtn.transform.localPosition.x, (musicBtn.transform.localPosition.y - 212f));
            musicBtn.GetComponent<TweenPosition>().duration = 0.2f;
            musicBtn.GetComponent<TweenPosition>().delay = 0.2f;
            musicBtn.GetComponent<TweenPosition>().enabled = true;
            // The music tween ends last in both directions, at 0.4 s when opening and 0.6 s when
            // closing, so its finish callback marks the whole animation done.
            musicBtn.GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);

        }
        else
        {
            settingClick = true;

            homeBtn.AddComponent<TweenPosition>();
            homeBtn.GetComponent<TweenPosition>().from = homeBtn.transform.localPosition;
            // Closing sends both buttons back to the settings button's local position, home after
            // 0.2 seconds and music after 0.4.
            homeBtn.GetComponent<TweenPosition>().to = settingBtn.transform.localPosition;
            homeBtn.GetComponent<TweenPosition>().duration = 0.2f;
            homeBtn.GetComponent<TweenPosition>().delay = 0.2f;
            homeBtn.GetComponent<TweenPosition>().enabled = true;

            musicBtn.AddComponent<TweenPosition>();
            musicBtn.GetComponent<TweenPosition>().from = musicBtn.transform.localPosition;
            musicBtn.GetComponent<TweenPosition>().to = settingBtn.transform.localPosition;
            musicBtn.GetComponent<TweenPosition>().duration = 0.2f;
            musicBtn.GetComponent<TweenPosition>().delay = 0.4f;
            musicBtn.GetComponent<TweenPosition>().enabled = true;
            musicBtn.GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
        }
    }

    public void settigAnimFinish()
    {
        settingBtn.GetComponent<Button>().interactable = true;
        Destroy(homeBtn.GetComponent<TweenPosition>());
        Destroy(musicBtn.GetComponent<TweenPosition>());
    }

    public void HomeButtonClick(string scene)
    {
        Application.LoadLevel(scene);
    }
	
   

	public  void MusicBtnClick()
    {
        if (MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            imgMusicBtn.sprite = musicOffSprite;
            SoundController._instance.StopBgMusic();
            MyUtils.SetBool(MyConstants.KEY_SOUND, false);
        }
        else if (!MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            imgMusicBtn.sprite = musicOnSprite;
            MyUtils.SetBool(MyConstants.KEY_SOUND, true);
            SoundController._instance.PlayBgMusic();
        }
    }


}
