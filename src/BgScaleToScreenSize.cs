/*
 * Stretches this object's sprite to fill the main orthographic camera's view, scaling width and
 * height independently. Resize runs every frame until Start clears canUpdate, runs again on the R
 * key, and also runs in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class BgScaleToScreenSize : MonoBehaviour
{

    SpriteRenderer sr;

    bool canUpdate = true;

    // Use this for initialization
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
            Debug.Log("Called Resize bg ");
            Resize();
        }
    }

    void Resize()
    {
        sr = GetComponent<SpriteRenderer>();

        if (sr == null) return;

        transform.localScale = new Vector3(1f, 1f, 1f);

        float width = sr.sprite.bounds.size.x;
        float height = sr.sprite.bounds.size.y;



        float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
        // World width follows from the aspect ratio: orthographicSize 5 on a 1080x1920 screen
        // gives a height of 10 and a width of 10 / 1920 * 1080 = 5.625.
        float worldScreenWidth = (worldScreenHeight / Screen.height) * Screen.width;

        Vector3 c = transform.localScale;
        c.x = worldScreenWidth / width;
        transform.localScale = c;

        Vector3 c1 = transform.localScale;
        c1.y = worldScreenHeight / height;
        transform.localScale = c1;

    }
}
