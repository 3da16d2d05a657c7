/*
 * Makes a topping piece follow the mouse on a horizontal plane at height yPos. On release, the
 * piece either attaches to the last ToppingCollider it touched and notifies StateManager, or it is
 * destroyed. Picking it up again is gated by StateManager's game state.
 */
using UnityEngine;

public class PieTopping : MonoBehaviour
{
    private Vector3 screenSpace;
    private Vector3 offset;
    public float yPos;
    public bool isInCollision;
    public GameObject parent;
    /// <summary>
    /// True by default, so a newly created piece follows the cursor from its first frame.
    /// </summary>
    public bool canMove = true;


    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (canMove)
        {
            // The piece's own screen depth is reused so the mouse point is projected back at the
            // same distance; only x and z are kept.
            screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace);

            transform.position = new Vector3(curPosition.x, yPos, curPosition.z);
        }

        // A release counts only while the piece is being carried.
        if (Input.GetMouseButtonUp(0) && canMove)
        {
            if (isInCollision)
            {
                canMove = false;
                transform.parent = parent.transform;
                // Fires on every successful placement, including a re-placement.
                StateManager._stateManager.MethodCall();
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ToppingCollider")
        {
            isInCollision = true;
            // Remembers the most recently entered collider; OnTriggerExit clears only the flag,
            // not this reference.
            parent = other.gameObject;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "ToppingCollider")
        {
            isInCollision = false;
        }
    }

    private void OnMouseDown()
    {
        // A placed piece can be picked up again only while topping is open; if it is then dropped
        // off the surface it is destroyed.
        if (StateManager._stateManager._gameState == StateManager.GameState.canTopping)
        {
            canMove = true;
        }
    }
}
