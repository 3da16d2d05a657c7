using UnityEngine;

/// <summary>
/// Eases this object from its starting position toward the mouse pointer, never more than
/// maxDistance from that start.
/// </summary>
public class LookAtMouse : MonoBehaviour {

    public Camera mainCamera;

    Vector3 _origin;
    public float speed = 5f;
    public float maxDistance = 200f;

	// Use this for initialization
	void Start () {
        _origin = transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 _mousePosition = mainCamera.ScreenPointToRay(Input.mousePosition).origin;

        Vector3 _look = _mousePosition - _origin;
        _look = Vector3.ClampMagnitude(_look, maxDistance);
        // Lerp by speed*deltaTime closes a fixed fraction of the gap each frame, e.g. 5 × 0.02 s
        // closes a tenth.
        transform.position = Vector3.Lerp(transform.position,_origin + _look, speed * Time.deltaTime);
	}
}
