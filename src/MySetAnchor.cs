/*
 * Pins this object to one of nine points of the main camera's view, chosen by _MyAnchorPoint.
 * SetAnchorMethod turns a viewport coordinate into a world position 10 units in front of the
 * camera and moves the transform there. In viewport coordinates (0,0) is bottom-left and (1,1) is
 * top-right. It runs on enable, in Start and when R is pressed, and also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MySetAnchor : MonoBehaviour {

    //0 lb, 1 rb,2 lt,3 rt,4 cb,5 ct,6 cl,7 cr,8 center

    public enum MyAnchorPoint
    {
        LeftBottom,
        RightBottom,
        TopLeft,
        TopRight,
        CenterBottom,
        CenterTop,
        CenterLeft,
        CenterRight,
        Center

    };
    public MyAnchorPoint _MyAnchorPoint;

    bool canUpdate = true;

    void OnEnable()
    {
        SetAnchorMethod();
    }
    void Start(){
        SetAnchorMethod();
        canUpdate = false;
    }

	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.R))
        {
            SetAnchorMethod();
        }
	}

    /// <summary>
    /// Each branch differs only in its viewport point; a value outside the nine enum members leaves
    /// the position unchanged.
    /// </summary>
    void SetAnchorMethod()
    {
        if (_MyAnchorPoint == MyAnchorPoint.LeftBottom)
        {
            // The z of 10 is the distance from the camera along its view direction, so a camera at
            // z = -10 looking along +z places the object at z = 0.
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.RightBottom)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.TopLeft)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.TopRight)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterBottom)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterTop)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,1, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterLeft)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0,0.5f, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterRight)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 0.5f, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.Center)
        {
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 10));
        }
    }
}
