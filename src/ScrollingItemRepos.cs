/*
 * Stacks the rect entries in a column on enable and in Start, including in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ScrollingItemRepos : MonoBehaviour
{

    public RectTransform[] rect;
    public int spacing;

    void OnEnable()
    {
        Repos();
    }

    // Use this for initialization
    void Start()
    {
        Repos();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Repos()
    {
        // Each later item takes the first item's x and sits spacing below the previous one, e.g. y
        // 0 with spacing 100 gives -100, -200; fewer than two items changes nothing.
        for (int i = 0; i < rect.Length - 1; i++)
        {
            rect[i + 1].transform.localPosition = new Vector3(rect[0].transform.localPosition.x, rect[i].transform.localPosition.y - spacing, 0);
        }

    }

}
