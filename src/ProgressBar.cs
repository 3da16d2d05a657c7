using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public Material mat;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // The cutoff cycles over 10 s. Dividing by 10.1 keeps it below 1, with a peak near 0.99,
        // before it resets to 0.
        float cutoff = (Time.timeSinceLevelLoad % 10) / 10.1f;
        mat.SetFloat("_Cutoff", cutoff);
    }
}
