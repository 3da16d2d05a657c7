/*
 * Lets the pin be dragged along local x within limits. Each drag frame flattens the dough a
 * little, and once the dough's x scale reaches 1.3 the pin locks, slides back and messages
 * methodGO once.
 */
using UnityEngine;

public class Pizza_RollingPin : MonoBehaviour
{
    private Vector3 offset;
    public bool canMove;
    private bool isMouseDown;

    private Vector3 screenSpace;

    public Vector3 returningPos;

    public float limitXUpper;
    public float limitXlower;

    public GameObject doughGO;
    public GameObject methodGO;
    public string methodToCall;
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void OnMouseDown()
    {
        if (canMove)
        {
            isMouseDown = true;

            screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            // The offset keeps the grab point under the cursor, so the pin does not jump on the
            // first drag frame.
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
        }
    }

    /// <summary>
    /// Unity calls OnMouseDrag every frame while the button stays held after a press on this
    /// collider, so the dough changes per frame held, not per distance moved.
    /// </summary>
    private void OnMouseDrag()
    {
        if (canMove)
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;

            // Only x follows the mouse, clamped to the limits; y and z stay fixed at returningPos.
            transform.localPosition = new Vector3(Mathf.Clamp(curPosition.x, limitXlower, limitXUpper), returningPos.y, returningPos.z);
            if (doughGO.transform.localScale.x < 1.3f)
            {
                // Example: starting from an x scale of 1.1, it takes 100 drag frames to reach 1.3,
                // while y shrinks by 0.8 and z grows by 0.2.
                doughGO.transform.localScale = new Vector3(doughGO.transform.localScale.x + 0.002f, doughGO.transform.localScale.y - 0.008f, doughGO.transform.localScale.z + 0.002f);
            }
            else
            {
                // Clearing canMove makes this branch, and its message, run only once.
                canMove = false;
                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(returningPos.x, returningPos.y, returningPos.z),
                                                  "time", .5f,
                                                  "islocal", true,
                                                  "easetype", iTween.EaseType.linear));

                methodGO.SendMessage(methodToCall);
            }
        }
    }

    private void OnMouseOver()
    {
        if (canMove && isMouseDown)
        {
        }
    }

    private void OnMouseExit()
    {
        if (canMove)
        {
        }
    }
}
