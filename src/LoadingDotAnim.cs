using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Animates three loading dots in a repeating 0.8-second cycle started from Start. GO1, GO2 and GO3
/// appear one after another at 0.2-second steps, then all three hide together for 0.2 seconds.
/// </summary>
public class LoadingDotAnim : MonoBehaviour
{
    public GameObject GO1;
    public GameObject GO2;
    public GameObject GO3;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadingE());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator LoadingE()
    {

        while (true)
        {
            GO1.SetActive(true);
            yield return new WaitForSeconds(0.2f);

            GO2.SetActive(true);
            yield return new WaitForSeconds(0.2f);

            GO3.SetActive(true);
            yield return new WaitForSeconds(0.2f);

            GO1.SetActive(false);
            GO2.SetActive(false);
            GO3.SetActive(false);
            yield return new WaitForSeconds(0.2f);
        }


    }
}
