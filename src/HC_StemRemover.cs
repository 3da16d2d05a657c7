/*
 * Drives a drag tool that pulls stems off one at a time. The tool is dragged until its trigger
 * meets an object tagged otherColliderTag, then it snaps into a grip pose. A click closes its two
 * joints, and a further drag runs RemoveStemE, which wiggles, carries the stem to stemParent,
 * destroys it and resets the state flags for the next stem. The flags isCollided, isStemPicked and
 * canStemDetached turn on in that order. After totalCollideCount stems, the tool moves away,
 * messages the manager and deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HC_StemRemover : MonoBehaviour
{
    public bool canIntract;
    private Vector3 screenSpace;
    private Vector3 offset;
    public Vector3 returningPos;

    /// <summary>
    /// True from touching a stem until that stem is destroyed; while it is set, dragging no longer
    /// moves the tool and release does not send it back.
    /// </summary>
    public bool isCollided;
    public GameObject _manager;
    public string managerMethodToCall;
    GameObject otherGO;
    public GameObject stemParent;
    /// <summary>
    /// Counts stems touched; it goes up on contact rather than on removal.
    /// </summary>
    int collideCount;
    public int totalCollideCount;
    public Vector3 collideLocalPos, collideLocalRot;
    public BoxCollider boxCollider;
    public string otherColliderTag;
    public Vector3 moveAwayPos, moveAwayRot;
    public GameObject myParent;

    public GameObject jointRight, jointLeft;
    public bool isStemPicked;
    /// <summary>
    /// Duration of each half of the wiggle; two rounds of two steps take 0.8 s.
    /// </summary>
    float startAnimTime = 0.2f;
    /// <summary>
    /// Set half a second after the joints start closing, once their tween is done, and cleared when
    /// detaching starts, so a drag triggers only one removal.
    /// </summary>
    public bool canStemDetached;

	// Use this for initialization
	void Start ()
    {
        CanIntract();
	}

    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            
        }
    }

    void CanIntract()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x,returningPos.y,returningPos.z), "time", 0.5f, "islocal", true
                 , "easetype", iTween.EaseType.linear));

        canIntract = true;
    }

  
    void OnMouseDrag()
    {
        if (canIntract)
        {
            if (!isCollided)
            {
                Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);

                Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
                transform.position = new Vector3(curPosition.x, curPosition.y, curPosition.z);
                // Keeps the tool from being dragged below its rest height.
                if (transform.localPosition.y < returningPos.y)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, returningPos.y, transform.localPosition.z);
                }
            }
            // The first drag event after the joints close starts removal; a click alone is not
            // enough.
            if (isCollided && isStemPicked)
            {
                if (canStemDetached)
                {
                    canStemDetached = false;
                    StartCoroutine(RemoveStemE());
                }
            }
        }
        
    }

    void OnMouseDown()
    {
        if (canIntract)
        {
            if (!isCollided)
            {
                screenSpace = Camera.main.WorldToScreenPoint(transform.position);
                offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
                SoundController._instance.PlayToolBeginSound();
            }
            // A click on the gripped tool closes the joints, and isStemPicked stops a second click
            // from restarting that.
            if (isCollided && !isStemPicked)
            {
                isStemPicked = true;
                StartCoroutine(StemPickingAnimE());
            }
        }
       
    }

    void OnMouseUp()
    {
        if (canIntract)
        {
            if (!isCollided)
            {
                iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true,
                        "easetype", iTween.EaseType.linear));
            }
        }
       
    }

    

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == otherColliderTag)
        {
            if (!isCollided)
            {
                // The stem's own collider is disabled so the same stem cannot trigger again, and
                // the tool is parented to it so collideLocalPos and collideLocalRot are relative
                // to the stem.
                other.gameObject.GetComponent<BoxCollider>().enabled = false;
                otherGO = other.gameObject;
                collideCount++;
                transform.parent = other.transform;
                isCollided = true;
                StartCoroutine(CollidedE());
            }
           
        }
    }

    IEnumerator CollidedE()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(gameObject, iTween.Hash("position", collideLocalPos, "time", 0.5f, "islocal", true,
        "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);

        iTween.RotateTo(gameObject, iTween.Hash("rotation", collideLocalRot, "time", 0.5f, "islocal", true,
          "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // Parenting back to myParent keeps the gripped world pose and restores the tool's usual
        // parent for later tweens to returningPos.
        transform.parent = myParent.transform;


    }

    IEnumerator StemPickingAnimE()
    {
        iTween.RotateTo(jointLeft.gameObject, iTween.Hash("y", 54.52f, "time", 0.5f, "islocal", true,
                    "easetype", iTween.EaseType.linear));

        iTween.RotateTo(jointRight.gameObject, iTween.Hash("y", 80.2f, "time", 0.5f, "islocal", true,
                    "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        canStemDetached = true;

    }

    IEnumerator RemoveStemE()
    {
        for (int i =0; i <2; i++)
        {
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0,90,0), "time", startAnimTime, "islocal", true,
                 "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(startAnimTime);

            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(-20, 90, 0), "time", startAnimTime, "islocal", true,
                 "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(startAnimTime);

        }

        // The stem is snapped to stemParent's origin so it travels with that object during the
        // swing.
        otherGO.transform.parent = stemParent.transform;
        otherGO.transform.localPosition = Vector3.zero;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(14, 90, 0), "time", 1f, "islocal", true,
             "easetype", iTween.EaseType.easeOutBack));

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.0715f, 0.041f, 0.452f), "time", 1f, "islocal", true,
                "easetype", iTween.EaseType.easeOutBack));
        SoundController._instance.PlayStemRemoverSound();
        yield return new WaitForSeconds(1f);


        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 0.5f, "islocal", true,
               "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x,returningPos.y,returningPos.z), "time", 0.5f, "islocal", true,
               "easetype", iTween.EaseType.easeOutBack));

        iTween.RotateTo(jointLeft.gameObject, iTween.Hash("y", 48f, "time", 0.5f, "islocal", true,
               "easetype", iTween.EaseType.easeOutBack));

        iTween.RotateTo(jointRight.gameObject, iTween.Hash("y", 83f, "time", 0.5f, "islocal", true,
               "easetype", iTween.EaseType.easeOutBack));

        yield return new WaitForSeconds(0.5f);

        // The stem is unparented before it is destroyed, so it is detached from stemParent at
        // once.
        otherGO.transform.parent = null;
        Destroy(otherGO.gameObject);
        isCollided = false;
        // Re-enables boxCollider and clears the flags so the tool can be dragged to the next stem.
        boxCollider.enabled = true;
        isStemPicked = false;
        canStemDetached = false;
      
        SoundController._instance.PlayDoneEffectSound();
        // With totalCollideCount at 3, the third removal ends the tool; earlier removals leave it
        // at returningPos, ready for the next stem.
        if (collideCount >= totalCollideCount)
        {
            canIntract = false;

            boxCollider.enabled = false;
            isCollided = false;

            iTween.MoveTo(gameObject, iTween.Hash("position", moveAwayPos, "time", 0.5f, "islocal", true,
                      "easetype", iTween.EaseType.linear));

            iTween.RotateTo(gameObject, iTween.Hash("rotation", moveAwayRot, "time", 0.5f, "islocal", true,
                      "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(0.5f);

            // managerMethodToCall names the method that the manager receives through SendMessage.
            _manager.SendMessage(managerMethodToCall);
            SoundController._instance.PlayDoneEffectSound();

            yield return new WaitForSeconds(1f);
            gameObject.SetActive(false);
        }
    }

}
