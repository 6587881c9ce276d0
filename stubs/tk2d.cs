// Stand-in for the 2D Toolkit (tk2d) sprites and UI controls: the members that the scripts call.
// A sprite's bounds are its dimensions: one unit a pixel.
using System.Linq;
using UnityEngine;

public class tk2dSlicedSprite : MonoBehaviour
{
    public Vector2 dimensions { get; set; }
    public float borderTop, borderRight, borderBottom, borderLeft;
    public Color color { get; set; }

    public Bounds GetBounds()
    {
        return new Bounds { size = dimensions };
    }
}

public class tk2dTiledSprite : MonoBehaviour
{
    public Vector2 dimensions { get; set; }
}

public class tk2dSprite : MonoBehaviour
{
}

public class tk2dSpriteFromTexture : MonoBehaviour
{
    public Texture2D texture { get; set; }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; }
}

public class tk2dUIItem : MonoBehaviour
{
}

public class tk2dUIToggleControl : MonoBehaviour
{
}

public class tk2dUIScrollableArea : MonoBehaviour
{
    float value;

    public GameObject contentContainer;
    public float ContentLength { get; set; }

    /// <summary>Scroll position, 0 at the content's start and 1 at its end.</summary>
    public float Value
    {
        get { return value; }
        set { this.value = Mathf.Clamp01(value); }
    }

    /// <summary>The right edge of the content's active children.</summary>
    public float MeasureContentLength()
    {
        return contentContainer.transform.Children.Where(child => child.gameObject.activeSelf)
            .Select(child => child.localPosition.x + child.GetComponent<Renderer>().bounds.size.x)
            .DefaultIfEmpty(0).Max();
    }
}
