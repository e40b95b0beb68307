/*
 * Scales a sprite every frame by its distance from the centre of its scroll view's panel, measured
 * along one chosen axis, so items shrink as they move away from the centre. When no scroll view is
 * assigned, Start looks for one in the parents.
 */
using UnityEngine;

public class UICenterScale : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public UIScrollView ScrollView;
    public float MaxScale;
    public float MinScale;
    public float ScaleDistance; //达到最大缩放的距离
    public Arrangement Direction;

    private Vector3[] corners;
    private Vector3 panelCenter;
    private UISprite sprite;

    // Use this for initialization
    void Start()
    {
        if (ScrollView == null)
        {
            ScrollView = NGUITools.FindInParents<UIScrollView>(transform);
        }
        sprite = GetComponent<UISprite>();
    }

    // Update is called once per frame
    void Update()
    {
        corners = ScrollView.panel.worldCorners;
        // Corners 0 and 2 are opposite corners, so their midpoint is the panel centre.
        panelCenter = (corners[2] + corners[0]) * 0.5f;

        float distance = 0f;
        if (Direction == Arrangement.Horizontal)
        {
            var spriteCenter = transform.position;
            distance = Mathf.Abs(spriteCenter.x - panelCenter.x);
        }
        else
        {
            distance = Mathf.Abs(transform.position.y - panelCenter.y);

        }
        var currentDis = distance / ScaleDistance;

        // Example: MaxScale 1, ScaleDistance 100 and an item 50 units off centre give currentDis
        // 0.5, newScale 0.5 and a scale of 0.5, unless MinScale is at least that large, in which
        // case MinScale is used.
        var newScale = MaxScale - currentDis;
        if (newScale * MaxScale > MinScale)
        {
            transform.localScale = new Vector3(newScale * MaxScale, newScale * MaxScale, 1);
        }
        else
        {
            transform.localScale = new Vector3(MinScale, MinScale, 1);
        }

    }
}
