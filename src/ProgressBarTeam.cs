/*
 * Sizes a bordered filler sprite inside a bordered background. Init derives the inner fill width
 * from background borders. Refill adds the filler's own borders back to the scaled width.
 * FillerEdge subtracts them again to locate the inner end of the fill.
 */
using UnityEngine;
public class ProgressBarTeam : ProgressBar
{
    public override void Init()
    {
            // For example, background width 200, border entries 1 and 3 of 5 each, and bounds
            // width 1 give an area of 190.
            areaToFill = new Vector2(bgSprite.dimensions.x - (bgSpriteborders[1] + bgSpriteborders[3])*bgSprite.GetBounds().size.x,fillerSprite.dimensions.y); // assume sprite has borders , sprite anchor is Upper Left corner
    }

    public override void Refill()
    {
        if (Mathf.Approximately(percentage, 0.0f))
        {
            if(fillerSprite.gameObject.activeSelf){fillerSprite.gameObject.SetActive(true);}
            fillerSprite.gameObject.SetActive(false);
        }
        else
        {
            if (!fillerSprite.gameObject.activeSelf)
            {
                fillerSprite.gameObject.SetActive(true);
            }
            // With area 190 and percentage 0.5, the inner width is 95, plus the filler's border
            // entries 1 and 3 scaled by bounds width.
            fillerSprite.dimensions = new Vector2(areaToFill.x * percentage + (fillerSpriteborders[1]+fillerSpriteborders[3])* fillerSprite.GetBounds().size.x, fillerSprite.dimensions.y);
        }
    }

    public override Vector3 FillerEdge
    {
        get
        {
            Vector3 fillerSpriteClipLocAbsolute = fillerSprite.transform.position + (Vector3)fillerSprite.dimensions;// assume sprite has borders , sprite anchor is Upper Left corner
                        // Border entry 1 is removed on x and entry 0 on y, so the edge marks the
                        // fill's inner end rather than its outer frame.
                        return new Vector3(fillerSpriteClipLocAbsolute.x - fillerSpriteborders[1]* fillerSprite.GetBounds().size.x, fillerSpriteClipLocAbsolute.y - fillerSpriteborders[0]* fillerSprite.GetBounds().size.y, fillerSpriteClipLocAbsolute.z);
                    }
    }
}
