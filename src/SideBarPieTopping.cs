/*
 * Slides a topping sidebar in and out. While it is open, it spawns topping prefabs and hides the
 * picked item's icon until the mouse is released.
 */
using UnityEngine;
using UnityEngine.UI;

public class SideBarPieTopping : MonoBehaviour
{
    public GameObject sideBar;
    public bool canIntract;
    public Image imageOfItem;


    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
        // Shows the icon hidden by ObjectPointerDown again on any left-button release while the
        // bar is open.
        if (Input.GetMouseButtonUp(0) && canIntract)
        {
            imageOfItem.enabled = true;
        }
    }

    /// <summary>
    /// Public; the managers send this name to their sidebar object.
    /// </summary>
    public void CanIntract()
    {
        iTween.MoveTo(sideBar.gameObject, iTween.Hash("position", Vector3.zero,
                                                    "time", .5f,
                                                    "islocal", true,
                                                    "easetype", iTween.EaseType.linear));

        canIntract = true;
        SoundController._instance.PlaySidebarSound();
    }

    public void ObjectPointerDown(Image img)
    {
        if (canIntract)
        {
            imageOfItem = img;
            imageOfItem.enabled = false;
            SoundController._instance.PlaySidebarSelectItemSound();
        }
    }

    public void ObjectInstantiate(GameObject go)
    {
        if (canIntract)
        {
            // Instantiate keeps the prefab's own transform; a PieTopping copy then follows the
            // mouse on its own.
            Instantiate(go);
        }
    }

    public void DoneTopping()
    {
        canIntract = false;
        // Slides the bar off to local x -343.
        iTween.MoveTo(sideBar.gameObject, iTween.Hash("position", new Vector3(-343, 0, 0),
                                                    "time", .5f,
                                                    "islocal", true,
                                                    "easetype", iTween.EaseType.linear));
        SoundController._instance.PlaySidebarSound();
    }
}
