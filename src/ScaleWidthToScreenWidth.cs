/*
 * Scales this sprite evenly so its width matches the main orthographic camera's view width. Resize
 * runs on enable, in Start, every frame until Start clears canUpdate, and on the R key, including
 * in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleWidthToScreenWidth : MonoBehaviour
{

    SpriteRenderer sr;

    bool canUpdate = true;

    void OnEnable()
    {
        Resize();
    }

    void Start()
    {
        Resize();
        canUpdate = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.R))
        {
            Resize();
        }

        if (canUpdate)
        {
            Debug.Log("Called Resize width");
            Resize();
        }
    }

    void Resize()
    {
        sr = GetComponent<SpriteRenderer>();

        if (sr == null) return;

        transform.localScale = new Vector3(1f, 1f, 1f);

        float width = sr.sprite.bounds.size.x;


        float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
        float worldScreenWidth = (worldScreenHeight / Screen.height) * Screen.width;

        Vector3 c = transform.localScale;
        c.x = worldScreenWidth / width;
        // The width ratio goes on both x and y, e.g. a view width of 5.625 over a sprite width of
        // 2.25 gives 2.5; z becomes 0.
        transform.localScale =new Vector3(c.x, c.x ,0);

    }
}
