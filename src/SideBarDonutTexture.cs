/*
 * Runs a drag-and-drop sidebar that applies a texture to objects tagged Donut. CanIntract slides
 * the sidebar in. ObjectPointerDown starts a drag by hiding the pressed sidebar image and showing
 * a sprite, which Update moves under the cursor while raycasting each frame. Releasing the left
 * button ends the drag and, if the last ray hit a Donut, sends it ChangeTexture with texToChange.
 * DoneTextureChange slides the sidebar out and stops further drags.
 */
using UnityEngine;

public class SideBarDonutTexture : MonoBehaviour
{
    public GameObject sideBar;

    public UnityEngine.UI.Image imgOfObject;

    public Texture2D texToChange;

    public bool canRaycast;
    RaycastHit hit;
    public GameObject imgToMove;

    public SpriteRenderer sr;
    public bool canIntract;

	// Use this for initialization
	void Start ()
    {
		
	}

    public void CanIntract()
    {
        iTween.MoveTo(sideBar.gameObject, iTween.Hash("position", new Vector3(-10f,0f,0f), "time", 0.5f, "islocal", true,
                "easetype", iTween.EaseType.linear));

        canIntract = true;

        SoundController._instance.PlaySidebarSound();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (canRaycast)
        {
            // The drag image's local z is used as the distance from the camera for the
            // screen-to-world conversion.
            imgToMove.transform.position = Camera.main.ScreenToWorldPoint
                        (new Vector3(Input.mousePosition.x, Input.mousePosition.y, imgToMove.transform.localPosition.z));

            //	cast ray against colliders in the screen
            Ray	ray	= Camera.main.ScreenPointToRay (Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.tag == "Donut")
                {
                    Debug.Log(hit.transform.name);
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (canRaycast)
            {
                imgOfObject.enabled = true;
                canRaycast = false;
                imgToMove.SetActive(false);
                // hit is this frame's raycast, reset on a miss, so letting go over empty space
                // applies nothing.
                if (hit.transform != null && hit.transform.tag == "Donut")
                {
                    Debug.Log(hit.transform.gameObject.name);
                    // SendMessage calls ChangeTexture on every script of the hit object that has
                    // one.
                    hit.transform.gameObject.SendMessage("ChangeTexture",texToChange);
                }
               

            }
        }
    }
    public void ChangeTexture(Texture2D tex)
    {
        // A texture choice is ignored until CanIntract has run, and again after DoneTextureChange.
        if (canIntract)
        {
            texToChange = tex;
        }
    }

    public void ObjectPointerDown(UnityEngine.UI.Image img)
    {
        if (canIntract)
        {
            imgOfObject = img;
            imgOfObject.enabled = false;
            canRaycast = true;
            // The drag sprite copies the pressed image's sprite, so the drag shows the item that
            // was picked.
            sr.sprite = img.sprite;
            imgToMove.SetActive(true);

            SoundController._instance.PlaySidebarSelectItemSound();
        }
       
    }

    public void DoneTextureChange()
    {
        canIntract = false;

        iTween.MoveTo(sideBar.gameObject, iTween.Hash("position", new Vector3(-343f, 0f, 0f), "time", 0.5f, "islocal", true,
                "easetype", iTween.EaseType.linear));

        SoundController._instance.PlaySidebarSound();
    }
}
