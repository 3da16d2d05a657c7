using UnityEngine;

/// <summary>
/// Acts as a two-press stove switch for two melting stages and swaps the material's main texture
/// between off and on. After CanIntract enables it and shows the hint, the first press starts
/// melting in the first or second pot, depending on isFirstTime. The second press turns the flame
/// particles off and sends the manager the matching transfer message. Each press clears canIntract,
/// so CanIntract is needed before every press, and ResetBool before a new first press.
/// </summary>
public class StoveBtn : MonoBehaviour {

    public Texture2D texButtonOff , texButtonOn;
    public Material mat;
    public bool canIntract;
    public PotParent _firstPotParent, _secondPotParent;
    public GameObject hintGO;

    public GameObject particleGO;

    bool isFirstDown = true,isSecondDown;

    public bool isFirstTime = true;

    public GameObject manager;


	// Use this for initialization
	void Start () {
        mat.SetTexture("_MainTex", texButtonOff);
	}

    // Update is called once per frame
    void Update()
    {
    }

    public void CanIntract()
    {
        canIntract = true;
        hintGO.SetActive(true);
    }

    public void ResetBool()
    {
        isFirstDown = true;
        isSecondDown = false;
    }

    void OnMouseDown()
    {
        if (canIntract)
        {
            if (isFirstDown)
            {
                canIntract = false;
                isFirstDown = false;
                isSecondDown = true;
                hintGO.SetActive(false);
                particleGO.SetActive(true);
                if (isFirstTime)
                {
                    _firstPotParent.StartMelting();
                }
                else
                {
                    _secondPotParent.StartMelting();
                }
                mat.SetTexture("_MainTex", texButtonOn);
            }
            else if (isSecondDown)
            {
                isSecondDown = false;
                canIntract = false;
                hintGO.SetActive(false);
                particleGO.SetActive(false);
                if (isFirstTime)
                {
                    // Clearing isFirstTime here routes the next cycle to the second pot and the
                    // second message.
                    isFirstTime = false;
                    manager.SendMessage("FirstMeltItemTransferedE");
                }
                else
                {
                    manager.SendMessage("SecondMeltItemTransferedE");
                }
                mat.SetTexture("_MainTex", texButtonOff);
            }
            
        }
    }
}
