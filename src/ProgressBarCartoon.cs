/*
 * Fills a tiled sprite horizontally to a percentage. Init records the sprite's starting size as
 * the full area, so it must run before Refill. Refill hides the sprite at zero, otherwise it
 * scales the width. FillerEdge gives the sprite's corner offset by its dimensions.
 */
using UnityEngine;
public class ProgressBarCartoon : ProgressBar
{
	[SerializeField] private tk2dTiledSprite fillerTiledSprite;
	public override void Init()
	{
		areaToFill = new Vector2(fillerTiledSprite.dimensions.x, fillerTiledSprite.dimensions.y);  
	}

    public override void Refill()
    {
		if (Mathf.Approximately(percentage, 0.0f))
        {
			if(fillerTiledSprite.gameObject.activeSelf){fillerTiledSprite.gameObject.SetActive(true);}
            fillerTiledSprite.gameObject.SetActive(false);
        }
        else
        {
            if (!fillerTiledSprite.gameObject.activeSelf)
            {
                fillerTiledSprite.gameObject.SetActive(true);
            }
			// For example, area 200 at percentage 0.25 gives width 50; the height is kept.
			fillerTiledSprite.dimensions = new Vector2(areaToFill.x * percentage,fillerTiledSprite.dimensions.y);
        }
    }

    public override Vector3 FillerEdge
    {
		get {
			return fillerTiledSprite.transform.position + (Vector3)fillerTiledSprite.dimensions;// assume sprite has borders , sprite anchor is Upper Left corner
		}
    }
}
