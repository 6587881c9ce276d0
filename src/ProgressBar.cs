/*
 * Draws a horizontal bar by resizing a sliced filler sprite inside an optional sliced background.
 * Awake stores the background's starting size and borders. Init then measures the inner area and
 * places the filler at the background's left and bottom border offset. Refill sets the filler
 * width to that area times percentage and scale. Setting Percentage or Scale reruns Refill, and
 * Scale also resizes the background from its stored starting size.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
	[SerializeField] protected tk2dSlicedSprite bgSprite;
	[SerializeField] protected tk2dSlicedSprite fillerSprite;
	
	/// <summary>
	/// Inner background size left after subtracting borders; computed in Init and read by Refill.
	/// </summary>
	protected Vector2 areaToFill;
	[SerializeField] protected float percentage;
	
	private Vector3 bgStartDimensions;
	protected Vector4 bgSpriteborders,fillerSpriteborders;
	private float scale = 1;
	
	
	public Vector3 GetBgAreaWithoutBorders()
	{
		return new Vector3(bgSprite.dimensions.x - (bgSpriteborders[1] + bgSpriteborders[3])*bgSprite.GetBounds().size.x,
		                     bgSprite.dimensions.y - (bgSpriteborders[0] + bgSpriteborders[2])*bgSprite.GetBounds().size.y, 1);
	}
	
	public float Scale
	{
		get
		{
			return scale;
		}
		set
		{
			// Negative values are ignored, so the bar keeps its last scale.
			if(value < 0)
				return;
			scale = value;
			ChangeScale();
		}
	}
	
	public float Percentage
	{
		get
		{
			return percentage;
		}
		set
		{
			// Refill runs only when the value changes, and the stored value is clamped to 0..1.
			if(Mathf.Approximately(percentage,value))
				return;
			
			percentage = Mathf.Clamp01(value);
			Refill();
		}
	}
	
	public Color BarColor
	{
		set
		{
			fillerSprite.color = value;
		}
	}
	
	public Color BGColor
	{
		set
		{
			bgSprite.color = value;
		}
	}
	
	void Awake()
	{
		// Without a filler there is nothing to draw, so the object is disabled, except when
		// GameData reports ToonWars.
		if(!fillerSprite && !GameData.IsGame(Game.ToonWars))
		{
			gameObject.SetActive(false);
			return;
		}
		
		if(bgSprite)
			bgStartDimensions = bgSprite.dimensions;
		
		if(bgSprite)
			bgSpriteborders = new Vector4 (bgSprite.borderTop,bgSprite.borderRight,bgSprite.borderBottom, bgSprite.borderLeft);
		
		if(fillerSprite)
			fillerSpriteborders = new Vector4 (fillerSprite.borderTop,fillerSprite.borderRight,fillerSprite.borderBottom, fillerSprite.borderLeft);
		
		Init();
		Refill();
	}
	
	public virtual void Init()
	{
		Vector2 spriteSize = bgSprite?bgSprite.dimensions:fillerSprite.dimensions;
		Vector4 borders = bgSprite ? new Vector4(bgSprite.borderTop,bgSprite.borderRight,bgSprite.borderBottom, bgSprite.borderLeft) : Vector4.zero;
		Bounds bounds = bgSprite?bgSprite.GetBounds():fillerSprite.GetBounds();
		
		areaToFill = spriteSize - new Vector2((borders[3]+borders[1]) * bounds.size.x,(borders[0] + borders[2]) * bounds.size.y);
		
		fillerSprite.transform.position = bgSprite ? bgSprite.transform.position + new Vector3(borders[3]*bounds.size.x,borders[2]*bounds.size.y) : transform.position;
	}
	
	public virtual void Refill()
	{
		if(HelpTools.Approximately(percentage,0))
		{
			if(fillerSprite.gameObject.activeSelf)
				fillerSprite.gameObject.SetActive(true);
			fillerSprite.gameObject.SetActive(false);
		}
		else
		{
			if(!fillerSprite.gameObject.activeSelf)
				fillerSprite.gameObject.SetActive(true);
			// Example: areaToFill.x 100, percentage 0.25 and scale 2 give width 50 and a height of
			// 2 times areaToFill.y.
			fillerSprite.dimensions = scale*new Vector2(areaToFill.x * percentage,areaToFill.y);
		}
	}
	
	void ChangeScale()
	{
		if(bgSprite)
			bgSprite.dimensions = scale*bgStartDimensions;
		
		Refill();
	}
	
	public virtual Vector3 FillerEdge
	{
		get
		{
			return fillerSprite.transform.position + (Vector3)fillerSprite.dimensions;
		}
	}
	
	public Vector2 AreaToFill 
	{
		get 
		{
			return areaToFill;
		}
	}
}
