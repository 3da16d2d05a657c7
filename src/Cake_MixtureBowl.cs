/*
 * Drives a mixing bowl through two phases. After CanIntract it slides to moveInPos and can be
 * dragged until it enters a trigger tagged otherColliderTag. Collided then returns it to
 * initialPos, brings the fill bar in and enables pouring. Holding the mouse tilts it and, through
 * ParticleEmitE, grows the bar and bowlItemToScale each frame until the fill reaches 1. At that
 * point ToolEndedE sends the bowl away, messages methodGO and deactivates the object. Sounds are
 * played by sending the configured method names to soundGO.
 */
using UnityEngine;
using System.Collections;

public class Cake_MixtureBowl : MonoBehaviour {

    public bool canIntract;

    public Vector3 moveInPos;
  
    public Vector3 initialPos;
    public Vector3 rotateValue;
    bool isMouseDown;

    public GameObject particle;
    public float fillAmount;
    public float addAmount=0.01f;
    public GameObject bowlItemToScale;
    public GameObject methodGO;
    public string methodToCall;
    public GameObject barGO;
    public UnityEngine.UI.Image fill;

    public Vector3 moveAwayPos;

    public bool canTransferMixture;
    Vector3 screenSpace;
    Vector3 offset;
    public Vector3 returningPos;
    bool isCollided;
    public string otherColliderTag;

    public GameObject soundGO;
    public string soundOnMethod, soundOffMethod, soundDoneMethod;

    void Start()
    {

    }
    /// <summary>
    /// Only enables dragging; pouring stays off until Collided sets canIntract.
    /// </summary>
    void CanIntract()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", moveInPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        canTransferMixture = true;

    }
    /// <summary>
    /// isCollided stays true from here, so dragging is over for good; only the bar image is
    /// emptied, not the fillAmount field.
    /// </summary>
    void Collided()
    {
        canIntract = true;
        iTween.MoveTo(gameObject, iTween.Hash("position", initialPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(barGO.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        fill.fillAmount = 0;
        isMouseDown = false;
    }
    private void OnMouseDown()
    {
        if (canIntract)
        {
            // isMouseDown is the loop condition of ParticleEmitE, so releasing the mouse or
            // reaching full stops the filling.
            isMouseDown = true;

            iTween.RotateTo(gameObject, iTween.Hash("rotation", rotateValue, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            // Each press replaces the emitter coroutine of an earlier press, so only one adds to
            // the fill.
            StopCoroutine("ParticleEmitE");
            StartCoroutine("ParticleEmitE");
            soundGO.SendMessage (soundOnMethod);
        }

        if (canTransferMixture && !isCollided)
        {
            // Stores the bowl's screen depth and the cursor-to-centre offset so the grab point
            // stays under the cursor instead of the centre snapping to it.
            screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        }
    }
    private void OnMouseUp()
    {
        if (canIntract)
        {
            isMouseDown = false;
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            soundGO.SendMessage(soundOffMethod);
        }

        if (canTransferMixture && !isCollided)
        {
          
            // A release before the target trigger is reached sends the bowl back to returningPos.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y,returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
    
        }
    }
    void OnMouseDrag()
    {
        if (canTransferMixture && !isCollided)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            transform.position = new Vector3(curPos.x, curPos.y, curPos.z);

            // Clamped in local space: with returningPos.y at 2, a drag to local y 1.4 leaves the
            // bowl at 2.
            if (transform.localPosition.y < returningPos.y)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, returningPos.y, transform.localPosition.z);
            }

        }
    }
    /// <summary>
    /// Waits 0.5 s for the tilt, shows particles, then waits 0.5 s more; a press released within
    /// the first second adds nothing, and the particles hide again.
    /// </summary>
    IEnumerator ParticleEmitE()
    {
 
        yield return new WaitForSeconds(0.5f);
        particle.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        while (isMouseDown)
        {
            // With addAmount 0.01 the value rises 0.01 per frame, so about 100 frames of held
            // input take it from 0 to 1, and the bowl item's uniform scale follows it.
            if (fillAmount < 1f)
            {
                fillAmount += addAmount;
                fill.fillAmount = fillAmount;
                bowlItemToScale.transform.localScale = new Vector3(fillAmount, fillAmount, fillAmount);

            }
          else
            {
                // Clearing isMouseDown ends the loop after this frame and clearing canIntract
                // ignores further presses, so ToolEndedE starts once.
                isMouseDown = false;
                canIntract = false;
                StartCoroutine(ToolEndedE());
                soundGO.SendMessage(soundOffMethod);
            }

            yield return null;
        }
        particle.SetActive(false);
        
    }
    private void OnTriggerEnter(Collider other)
    {
    
        if (other.gameObject.tag == otherColliderTag && !isCollided)
        {
			isCollided=true;
			Collided ();
        }

    }

    IEnumerator ToolEndedE()
    {
       
        // The bar slides off to local y 150, then the bowl rotates back, returns and leaves, each
        // step about half a second apart.
        iTween.MoveTo(barGO.gameObject, iTween.Hash("position", new Vector3(0, 150, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.1f);
        isMouseDown = false;
        particle.SetActive(false);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", returningPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", moveAwayPos,"time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
     

        // methodGO is activated half a second before it receives methodToCall; the bowl disables
        // itself a second later.
        methodGO.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        soundGO.SendMessage(soundDoneMethod);
        methodGO.SendMessage(methodToCall);
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }



}
