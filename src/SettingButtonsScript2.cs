/*
 * Runs a settings menu where one settings button fans out the home, music and rate buttons and
 * folds them back again. settingBtnClick adds new TweenPosition components to the three
 * sub-buttons and disables the settings button. It then waits for the rate button's finish
 * callback, settigAnimFinish, which re-enables the settings button and destroys all three tweens
 * so the next click starts clean. The music toggle reads and writes the KEY_SOUND flag through
 * MyUtils and drives the persistent SoundController, and Start sets the icon to match the stored
 * flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingButtonsScript2 : MonoBehaviour
{
    public GameObject settingBtn;
    public GameObject homeBtn;
    public GameObject musicBtn;
    public GameObject rateBtn;
    public Image imgMusicBtn;

    public Sprite musicOnSprite;
    public Sprite musicOffSprite;

    /// <summary>
    /// True while the sub-buttons are folded away, so the next click fans them out; each click
    /// flips it before starting the tweens.
    /// </summary>
    bool settingClick = true;

    void Start()
    {
        // Matches the icon to the stored preference, so the button shows the current state as soon
        // as the scene opens.
        if (MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            imgMusicBtn.sprite = musicOnSprite;
        }
        else
        {
            imgMusicBtn.sprite = musicOffSprite;
        }
    }

    public void settingBtnClick()
    {
        // Blocks further clicks until settigAnimFinish runs, so no new tweens can start while
        // these are still moving.
        settingBtn.GetComponent<Button>().interactable = false;
        if (settingClick)
        {
            settingClick = false;
            //action to reveal sub buttons

            homeBtn.AddComponent<TweenPosition>();
            homeBtn.GetComponent<TweenPosition>().from = homeBtn.transform.localPosition;
            // Reveal targets are offsets from the current position: home drops 125 units, music
            // moves 90 right and 92 down, and rate moves 123 right, each over 0.2 seconds.
            homeBtn.GetComponent<TweenPosition>().to = new Vector2(homeBtn.transform.localPosition.x, (homeBtn.transform.localPosition.y - 125));
            homeBtn.GetComponent<TweenPosition>().duration = 0.2f;
            homeBtn.GetComponent<TweenPosition>().enabled = true;

            musicBtn.AddComponent<TweenPosition>();
            musicBtn.GetComponent<TweenPosition>().from = musicBtn.transform.localPosition;
            musicBtn.GetComponent<TweenPosition>().to = new Vector2((musicBtn.transform.localPosition.x + 90), (musicBtn.transform.localPosition.y - 92));
            musicBtn.GetComponent<TweenPosition>().duration = 0.2f;
            musicBtn.GetComponent<TweenPosition>().enabled = true;

            rateBtn.AddComponent<TweenPosition>();
            rateBtn.GetComponent<TweenPosition>().from = rateBtn.transform.localPosition;
            rateBtn.GetComponent<TweenPosition>().to = new Vector2((rateBtn.transform.localPosition.x + 123), rateBtn.transform.localPosition.y);
            rateBtn.GetComponent<TweenPosition>().duration = 0.2f;
            rateBtn.GetComponent<TweenPosition>().enabled = true;
            // Only the rate tween carries the finish callback; all three share the 0.2 second
            // duration and end together, so one callback covers them.
            rateBtn.GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
        }
        else
        {
            settingClick = true;
            //action to hide sub buttons

            homeBtn.AddComponent<TweenPosition>();
            homeBtn.GetComponent<TweenPosition>().from = homeBtn.transform.localPosition;
            // Folding back uses fixed targets instead of offsets: music and rate return onto the
            // settings button's position, and home returns to x = -6 at the settings button's
            // height.
            homeBtn.GetComponent<TweenPosition>().to = new Vector2(-6, (settingBtn.transform.localPosition.y));
            homeBtn.GetComponent<TweenPosition>().duration = 0.2f;
            homeBtn.GetComponent<TweenPosition>().enabled = true;

            musicBtn.AddComponent<TweenPosition>();
            musicBtn.GetComponent<TweenPosition>().from = musicBtn.transform.localPosition;
            musicBtn.GetComponent<TweenPosition>().to = settingBtn.transform.localPosition;
            musicBtn.GetComponent<TweenPosition>().duration = 0.2f;
            musicBtn.GetComponent<TweenPosition>().enabled = true;

            rateBtn.AddComponent<TweenPosition>();
            rateBtn.GetComponent<TweenPosition>().from = rateBtn.transform.localPosition;
            rateBtn.GetComponent<TweenPosition>().to = settingBtn.transform.localPosition;
            rateBtn.GetComponent<TweenPosition>().duration = 0.2f;
            rateBtn.GetComponent<TweenPosition>().enabled = true;
            rateBtn.GetComponent<TweenPosition>().AddOnFinished(settigAnimFinish);
        }
    }

    public void settigAnimFinish()
    {
        // Destroying the three tweens means the next settingBtnClick adds fresh ones whose from
        // value is each button's current position.
        settingBtn.GetComponent<Button>().interactable = true;
        Destroy(homeBtn.GetComponent<TweenPosition>());
        Destroy(musicBtn.GetComponent<TweenPosition>());
        Destroy(rateBtn.GetComponent<TweenPosition>());
    }

    public void HomeButtonClick(string scene)
    {
        Application.LoadLevel(scene);
    }

    public void MusicBtnClick()
    {
        // Turning off: swap the icon, stop the background track, then store false.
        if (MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            imgMusicBtn.sprite = musicOffSprite;
            SoundController._instance.StopBgMusic();
            MyUtils.SetBool(MyConstants.KEY_SOUND, false);
        }
        else if (!MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            imgMusicBtn.sprite = musicOnSprite;
            // The flag is stored before PlayBgMusic because that method only plays when KEY_SOUND
            // is already true; with these two lines swapped the music would stay silent.
            MyUtils.SetBool(MyConstants.KEY_SOUND, true);
            SoundController._instance.PlayBgMusic();
        }
    }

    public void RateButtonClick()
    {
        // Passes RATE_URL to the platform, which opens it outside the game.
        Application.OpenURL(MyConstants.RATE_URL);
    }
}
