/*
 * Shows the splash scene for two seconds and then loads the scene at build index 1. On the first
 * launch it stores a launch flag and sets a fixed list of item keys to true. On every launch it
 * sets both sound flags to true before starting the delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{
    void Start()
    {
        // The launch flag reads false until this block sets it, so the block runs only while that
        // stored flag is unset.
        if (!MyUtils.GetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME))
        {
            MyUtils.SetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME, true);
            Debug.Log("FirstTime");

            MyUtils.SetBool("Straw1", true);
            MyUtils.SetBool("Straw2", true);

            MyUtils.SetBool("SpookyFace1", true);
            MyUtils.SetBool("SpookyFace2", true);

            MyUtils.SetBool("BlobFace1", true);
            MyUtils.SetBool("BlobFace2", true);

            MyUtils.SetBool("PumpkinFace1", true);
            MyUtils.SetBool("PumpkinFace2", true);

            MyUtils.SetBool("Plate1", true);
            MyUtils.SetBool("Plate2", true);
            MyUtils.SetBool("Plate3", true);

        }

        // These lines sit outside the first-launch block, so music and effects are switched on at
        // every start, whatever was stored before.
        MyUtils.SetBool(MyConstants.KEY_SOUND, true);
        MyUtils.SetBool(MyConstants.SFX_KEY_SOUND, true);
        StartCoroutine(SplashAnimE());
    }

    IEnumerator SplashAnimE()
    {
        yield return new WaitForSeconds(2f);
        // Loads by build index, so the scene order in the build settings decides which scene
        // follows the splash.
        SceneManager.LoadSceneAsync(1);
    }
}
