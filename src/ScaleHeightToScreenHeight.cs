/*
 * Scales this sprite evenly so its height matches the main orthographic camera's view height, on
 * enable and when R is pressed, in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleHeightToScreenHeight : MonoBehaviour {

    SpriteRenderer sr;

    void OnEnable()
    {
        Resize();    
    }

    // Update is called once per frame
    void Update () {

        if (Input.GetKeyDown(KeyCode.R))
        {
            Resize();
        }
    }

    void Resize()
    {
        sr = GetComponent<SpriteRenderer>();

        if (sr == null) return;

        transform.localScale = new Vector3(1f, 1f, 1f);

        float height = sr.sprite.bounds.size.y;


        float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
        float worldScreenWidth = (worldScreenHeight / Screen.height) * Screen.width;

        Vector3 c1 = transform.localScale;
        c1.y = worldScreenHeight / height;
        transform.localScale = c1;

        // Both axes take the height ratio to keep proportions, e.g. a view height of 10 over a
        // sprite height of 4 gives 2.5; z becomes 0.
        transform.localScale = new Vector3(c1.y, c1.y ,0);

    }
}
