/*
 * Moves a butter bowl in on CanIntract and lets the player drag it, snapping it back on release,
 * until it enters a trigger tagged otherColliderTag. The collision moves it to collidedPos and
 * runs its Animator for two seconds. It then reparents childItems to childItemsNewParent, and
 * ToolEndedE sends the bowl away, messages methodGO and deactivates it. Tool sounds come from
 * SoundController.
 */
using UnityEngine;
using System.Collections;

public class Donut_ButterBowl : MonoBehaviour {


   
    public Vector3 moveInPos;

    public Vector3 collidedPos;
    bool isMouseDown;
    
    public GameObject methodGO;
    public string methodToCall;

    public Vector3 moveAwayPos;

    public bool canTransferMixture;
    Vector3 screenSpace;
    Vector3 offset;
    public Vector3 returningPos;
    bool isCollided;
    public string otherColliderTag;

    public Animator _anim;

    public GameObject[] childItems;
    public GameObject childItemsNewParent;

    void Start()
    {
        
    }
    void CanIntract()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", moveInPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        canTransferMixture = true;
    }
    /// <summary>
    /// Runs once, since OnTriggerEnter sets isCollided first, which also stops further dragging.
    /// </summary>
    void Collided()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", collidedPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        isMouseDown = false;
        StartCoroutine(CollidedE());
    }
    IEnumerator CollidedE()
    {
        // The 0.6 s wait lets the 0.5 s move to collidedPos finish before the Animator plays.
        yield return new WaitForSeconds(0.6f);
        _anim.enabled = true;
        yield return new WaitForSeconds(2f);
        _anim.enabled = false;
        // Reparented items stay active when this bowl is deactivated at the end of ToolEndedE.
        for(int i=0;i<childItems.Length;i++)
        {
            childItems[i].transform.parent = childItemsNewParent.transform;
        }

        yield return new WaitForSeconds(0.5f);
        StartCoroutine(ToolEndedE());
    }

    private void OnMouseDown()
    {
      
        if (canTransferMixture && !isCollided)
        {
            // Stores screen depth and cursor offset so the grab point stays under the cursor while
            // dragging.
            screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            SoundController._instance.PlayToolBeginSound();
        }
    }
    private void OnMouseUp()
    {
       
        if (canTransferMixture && !isCollided)
        {

            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
            SoundController._instance.PlayToolEndSound();
        }
    }
    void OnMouseDrag()
    {
        if (canTransferMixture && !isCollided)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            transform.position = new Vector3(curPos.x, curPos.y, curPos.z);

            // Local y is clamped at returningPos.y, so the bowl cannot go below that height.
            if (transform.localPosition.y < returningPos.y)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, returningPos.y, transform.localPosition.z);
            }

        }
    }
   
    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == otherColliderTag && !isCollided)
        {
            isCollided = true;
            Collided();
        }

    }

    /// <summary>
    /// Each move waits out the previous 0.5 s tween; methodGO is activated half a second before
    /// receiving methodToCall, and the bowl disables itself a second later.
    /// </summary>
    IEnumerator ToolEndedE()
    {

        yield return new WaitForSeconds(0.1f);
        isMouseDown = false;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", returningPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", moveAwayPos, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

        methodGO.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        SoundController._instance.PlayDoneEffectSound();
        methodGO.SendMessage(methodToCall);
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }

}
