/*
 * Makes a tool that can be dragged with the mouse and springs back to its starting spot on
 * release. Tools are chained: a tool responds only once canMove is set, either in the inspector or
 * when the previous tool's MoveBackE sends it "CanMove". While it is held, it swaps its stationary
 * art for the moveable art and resizes its BoxCollider2D to the moveable shape. On release it
 * tweens back with iTween and restores both. MoveBack ends its turn by returning it, disabling its
 * collider, and handing control to nextTool.
 */
using UnityEngine;
using System.Collections;

public class TemplateTool : MonoBehaviour
{
    /// <summary>
    /// Local position captured in Start; every return tween aims here.
    /// </summary>
    Vector3 stationaryPos;
    public bool canMove;
    public TweenScale _tweenScale;
    public bool mouseDown;
    public GameObject stationaryGO, moveableGO;
    public BoxCollider2D _boxCollider2D;
    public Vector2 moveableColliderOffset, moveableColliderSize;
    /// <summary>
    /// The original collider shape, saved in Start so OnMouseUp can restore it after the drag swaps
    /// in the moveable shape.
    /// </summary>
    Vector2 stationaryColliderOffset, stationaryColliderSize;
    public bool isLastTool;
    public GameObject nextTool;
    void Start()
    {
        stationaryPos = transform.localPosition;
        _tweenScale = GetComponent<TweenScale>();
        _boxCollider2D = GetComponent<BoxCollider2D>();
        stationaryColliderOffset = _boxCollider2D.offset;
        stationaryColliderSize = _boxCollider2D.size;
    }

    void CanMove()
    {
        canMove = true;
        // Starts the scale tween, which OnMouseDown switches off while the tool is held and
        // OnMouseUp turns back on.
        _tweenScale.enabled = true;
    }

    void Update()
    {
       
    }

    void OnMouseDown()
    {
        if(canMove)
        {
       
            mouseDown = true;
            stationaryGO.SetActive(false);
            moveableGO.SetActive(true);
            _tweenScale.enabled = false;
            // Disabling the tween leaves the scale wherever it stopped, so it is reset to one
            // here.
            _tweenScale.gameObject.transform.localScale = Vector3.one;
            _boxCollider2D.offset = moveableColliderOffset;
            _boxCollider2D.size = moveableColliderSize;
        }
      
    }

    void OnMouseUp()
    {
        if(canMove)
        {
            mouseDown = false;
            // Moves back over 1 second in local space, matching stationaryPos, which was also
            // recorded as a local position.
            iTween.MoveTo(gameObject, iTween.Hash("position", stationaryPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            stationaryGO.SetActive(true);
            moveableGO.SetActive(false);
            _tweenScale.enabled = true;
            _boxCollider2D.offset = stationaryColliderOffset;
            _boxCollider2D.size = stationaryColliderSize;
        }
    }

    void OnMouseOver()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
    }

    void OnTriggerExit2D(Collider2D other)
    {

    }

    void OnTriggerStay2D(Collider2D other)
    {

    }

    void OnMouseDrag()
    {
        if (mouseDown && canMove)
        {
            // ScreenToWorldPoint treats z as the distance from the camera, so the tool follows the
            // pointer on a plane 10 units in front of it; this sets world position, while the
            // return tweens use local position.
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, 10));
        }
    }

    void MoveBack()
    {
        StartCoroutine(MoveBackE());
    }

    IEnumerator MoveBackE()
    {
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", stationaryPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        stationaryGO.SetActive(true);
        moveableGO.SetActive(false);
        // With the collider off, OnMouseDown and OnMouseDrag no longer fire, so this tool cannot
        // be picked up again even though canMove stays true.
        _boxCollider2D.enabled = false;
        // SendMessage calls the next tool's private CanMove by name, so renaming that method would
        // break the hand-off.
        nextTool.SendMessage("CanMove");
    }


}
