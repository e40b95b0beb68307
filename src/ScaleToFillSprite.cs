/*
 * Resizes the attached widget on Awake so its texture covers the whole screen while keeping its
 * aspect ratio, scaling the result to a reference height of 1136.
 */
using UnityEngine;
using System.Linq;
public class ScaleToFillSprite : MonoBehaviour
{

    void Awake()
    {
        Vector2 pt = Vector2.zero;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            pt = widget.mainTexture == null ? Vector2.zero : new Vector2(widget.mainTexture.width, widget.mainTexture.height);
        }
        if (pt != Vector2.zero)
        {

            // 计算屏幕高度和图片高度的比例  
            var heightRatio = Screen.height / pt.y;
            //计算屏幕宽度和图片宽度的比例  
            var widthRatio = Screen.width / pt.x;
            // The larger ratio gives the covering fit.
            var fitRatio = Mathf.Max(heightRatio, widthRatio);
            // Integer arithmetic. For a 1000x500 texture on a 1920x1080 screen, fitRatio is 2.16,
            // giving width 2160 * 1136 / 1080 = 2272 and height 1136.
            widget.width = Mathf.RoundToInt(pt.x * fitRatio) * 1136 / Screen.height;
            widget.height = Mathf.RoundToInt(pt.y * fitRatio) * 1136 / Screen.height;

        }
    }
}
