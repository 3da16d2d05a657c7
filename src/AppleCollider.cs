/*
 * Lets the player drag an apple with the mouse and dip it into two melt pots in turn, swapping the
 * apple's visible model after each dip. The mouse handlers move it only while canMove is set and
 * the shared MANAGER_HalloweenCandy.isAppleServing flag is clear. Touching a pot sets that flag,
 * parents the apple under the pot and runs a timed coroutine of iTween moves. The coroutine ends
 * by returning the apple to returningPos, clearing the flag and reporting to the manager through
 * SendMessage. CanDip must run before dragging works, and Start picks a category-specific
 * AppleFaceChange for later ChangeAppleFace calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AppleCollider : MonoBehaviour
{
    /// <summary>
    /// Screen position of the apple at press time; its z is reused as the depth on every drag
    /// frame, so the apple stays at a constant distance from the camera.
    /// </summary>
    private Vector3 screenSpace;
    /// <summary>
    /// World-space gap between the apple and the cursor at press time; it is added back while
    /// dragging so the apple's centre does not jump to the pointer.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Local rest position that release and both dip sequences tween back to.
    /// </summary>
    public Vector3 returningPos;

    public GameObject straw;
    public MeshRenderer mr;
    public GameObject manager;
    /// <summary>
    /// Makes sure StrawAssigned is sent to the manager only on the first texture change.
    /// </summary>
    bool strawAssigned;

    public bool canMove;
    /// <summary>
    /// Each dip flag turns true on the first touch of its pot and is never cleared here, so each
    /// pot runs its sequence once.
    /// </summary>
    private bool isFirstDipCollided;
    private bool isSecondDipCollided;
    public GameObject appleParent;
    /// <summary>
    /// Local y used as the floor while dragging and as the lift height just before the final
    /// return.
    /// </summary>
    public float yPos;
    public GameObject baseApple,firstDipApple,secondDipApple;
    public BoxCollider _boxCollider;
    public AppleFaceChange _faceChangeCategory1,_faceChangeCategory2,_faceChangeCategory3;

    public AppleFaceChange _appleFaceChange; 
    // Use this for initialization
    void Start ()
    {
        FaceChangeScriptAssign();
	}

    private void FaceChangeScriptAssign()
    {
        // If CATEGORY_INT is outside 1 to 3, _appleFaceChange keeps whatever the inspector
        // assigned.
        if (MyConstants.CATEGORY_INT == 1)
        {
            _appleFaceChange = _faceChangeCategory1;
        }
        else if (MyConstants.CATEGORY_INT == 2)
        {
            _appleFaceChange = _faceChangeCategory2;
        }
        else if (MyConstants.CATEGORY_INT == 3)
        {
            _appleFaceChange = _faceChangeCategory3;
        }
    }
	// Update is called once per frame
	void Update ()
    {

    }

    
    public void ChangeTexture(Texture2D tex)
    {
        straw.SetActive(true);
        // Replaces the main texture of the renderer's first material; the straw is shown on every
        // call, not only the first.
        mr.materials[0].SetTexture("_MainTex", tex);
        if (!strawAssigned)
        {
            strawAssigned = true;
            manager.SendMessage("StrawAssigned");
        }

        

        SoundController._instance.PlayFacePlateChangeSound();
    }

    void OnMouseDrag()
    {
        if (canMove)
        {
            if (!MANAGER_HalloweenCandy.isAppleServing)
            {
                Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);

                Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
                transform.position = new Vector3(curPosition.x, curPosition.y, curPosition.z);
                // A frame that would put the apple below its rest height sets local y to yPos
                // instead; for example, a drag to y 0.2 with returningPos.y at 0.5 lands at yPos.
                if (transform.localPosition.y<returningPos.y)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, yPos, transform.localPosition.z);
                }
            }
        }
       
    }

    void OnMouseDown()
    {
         if (canMove)
         {
            if(!MANAGER_HalloweenCandy.isAppleServing)
            {
                screenSpace = Camera.main.WorldToScreenPoint(transform.position);
                offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            }
                      
         }
    }

    void OnMouseUp()
    {
        if (canMove)
        {
            if (!MANAGER_HalloweenCandy.isAppleServing)
            {
                // Tweens back to the rest position in local space over half a second whenever a
                // press ends without a dip.
                iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true,
                       "easetype", iTween.EaseType.linear));
            }
        }

           
    }

    void OnTriggerEnter(Collider other)
    {
        // Pots are recognised by exact GameObject name, so renaming either pot object stops its
        // dip from starting.
        if (other.gameObject.name.Equals("PotParentFirstMelt"))
        {
            if (!isFirstDipCollided)
            {
                // Raising the shared serving flag first blocks all three mouse handlers until the
                // sequence clears it, so a drag cannot fight the iTween moves.
                MANAGER_HalloweenCandy.isAppleServing = true;
                isFirstDipCollided = true;
                canMove = false;
                // Parenting to the pot makes the fixed local coordinates in the sequence relative
                // to the pot.
                transform.parent = other.transform;
                StartCoroutine(CollidedWithFirstMeltE());
            }
        }
        else if (other.gameObject.name.Equals("PotParentSecondMelt"))
        {
            if (!isSecondDipCollided)
            {
                MANAGER_HalloweenCandy.isAppleServing = true;
                isSecondDipCollided = true;
                canMove = false;
                transform.parent = other.transform;
                StartCoroutine(CollidedWithSecondMeltE());
            }
        }
    }

    IEnumerator CollidedWithFirstMeltE()
    {
        // Timeline: lift, centre over the pot, lower into the melt with the dip sound, swap to the
        // first-dip model after a second, raise, go back under appleParent, lift to yPos and
        // settle at returningPos.
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 0.0152f, "time", 0.3f, "islocal", true,
                "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0.0015f, 0.0152f, -0.0004f), "time", 0.5f, "islocal", true,
               "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.7f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0.0015f, 0.0012f, -0.0004f), "time", 0.5f, "islocal", true,
              "easetype", iTween.EaseType.linear));
        SoundController._instance.PlayAppleDipSound();

        yield return new WaitForSeconds(1f);
        baseApple.SetActive(false);
        firstDipApple.SetActive(true);

        yield return new WaitForSeconds(1f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0.0015f, 0.0152f, -0.0004f), "time", 0.5f, "islocal", true,
              "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.6f);
        // Changing the parent keeps the world position, so the following tweens to returningPos
        // are measured in appleParent's space.
        transform.parent = appleParent.transform;
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(returningPos.x, yPos, returningPos.z), "time", 0.5f, "islocal", true,
              "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // Serving is cleared before the last 0.5 s tween starts, so a drag may begin while the
        // apple is still settling.
        MANAGER_HalloweenCandy.isAppleServing = false;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true,
              "easetype", iTween.EaseType.linear));
        // Tells the manager the first dip finished; the manager object needs a FirstDipCount
        // method to receive it.
        manager.SendMessage("FirstDipCount");

    }

    IEnumerator CollidedWithSecondMeltE()
    {
        // Follows the first-dip timeline except that the centring wait is 0.5 s, both earlier
        // models are hidden so only the second-dip model shows, and the done sound plays at the
        // end.
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 0.0152f, "time", 0.3f, "islocal", true,
                "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0.0015f, 0.0152f, -0.0004f), "time", 0.5f, "islocal", true,
               "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0.0015f, 0.0012f, -0.0004f), "time", 0.5f, "islocal", true,
              "easetype", iTween.EaseType.linear));
        SoundController._instance.PlayAppleDipSound();

        yield return new WaitForSeconds(1f);
        baseApple.SetActive(false);
        firstDipApple.SetActive(false);
        secondDipApple.SetActive(true);
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0.0015f, 0.0152f, -0.0004f), "time", 0.5f, "islocal", true,
              "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.6f);
        transform.parent = appleParent.transform;
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(returningPos.x, yPos, returningPos.z), "time", 0.5f, "islocal", true,
              "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        MANAGER_HalloweenCandy.isAppleServing = false;
        SoundController._instance.PlayDoneEffectSound();
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true,
              "easetype", iTween.EaseType.linear));
        manager.SendMessage("SecondDipCount");

    }

    public void CanDip()
    {
        // Allows dragging and turns the trigger collider on; until this runs, canMove keeps the
        // mouse handlers inert.
        canMove = true;
        _boxCollider.enabled = true;
    }

    public void DisableCollider()
    {
        _boxCollider.enabled = false;
    }

    public void EnableCollider()
    {
        _boxCollider.enabled = true;
    }

    public void ChangeAppleFace(int i)
    {
        // Forwards to the category-selected AppleFaceChange, which must have been set in Start or
        // in the inspector.
        _appleFaceChange.ChangeFace(i);
    }
}
