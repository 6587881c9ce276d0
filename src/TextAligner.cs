/*
 * Lays out a row of items side by side along local X, then shifts this object so the row is
 * centred or pushed toward the left or right edge of a reference renderer. Enabling the component
 * runs Align at the end of the frame. Align first measures the row width and caches item
 * positions, then places the items. ResizeButton stretches two sliced sprites to the row width and
 * keeps their old sizes for ResetButtonSize.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class TextAligner : MonoBehaviour
{

  public enum AnchorList{ left, center, right };
	public AnchorList selectedAnchor;
  public GameObject relativeToObject;
	
  
	
  public List<Item> items = new List<Item>();
  
  
  public tk2dSlicedSprite btnUp;
  public tk2dSlicedSprite btnDown;
  public tk2dUIItem btn;
  Vector2 btnUpOldSize, btnDownOldSize;
  
  /// <summary>
  /// Needs at least one item, and each call overwrites the sizes ResetButtonSize restores.
  /// </summary>
  public void ResizeButton() 
  {
  	CalcLayoutLength();
	  
  	btnUpOldSize = btnUp.dimensions;
  	btnDownOldSize = btnDown.dimensions;
  	// Widths 2 and 3 with 0.5 padding on every side give layoutLength 7, and the button becomes 7
  	// + 0.5 + 0.5 = 8.
  	btnUp.dimensions = new Vector2(layoutLength + items[0].paddingLeft + items.Last().paddingRight, btnUp.dimensions.y);  	
  	btnDown.dimensions = btnUp.dimensions;
  }

  public void ResetButtonSize() 
  {
  	btnUp.dimensions = btnUpOldSize;  	
  	btnDown.dimensions = btnDownOldSize;
  }

  float layoutLength;
 
  public void Align()
  {
	CalcLayoutLength();

	StickItems();
	
	// Zeroing X first keeps repeated Align calls from adding up offsets.
	transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);

	switch (selectedAnchor)
    {
    	case AnchorList.center:
    		transform.localPosition = new Vector3(transform.localPosition.x - layoutLength / 2, transform.localPosition.y, transform.localPosition.z);
     	break;
		
		case AnchorList.left:
    		transform.localPosition = new Vector3(transform.localPosition.x - relativeToObject.GetComponent<Renderer>().bounds.size.x / 2, transform.localPosition.y, transform.localPosition.z);
     	break;
		
		case AnchorList.right:
    		transform.localPosition = new Vector3(transform.localPosition.x + relativeToObject.GetComponent<Renderer>().bounds.size.x / 2 - layoutLength, transform.localPosition.y, transform.localPosition.z);
     	break;
    }
	
  }

  private void CalcLayoutLength() 
  {
  	layoutLength = 0;
	foreach (Item item in items) 
	{		
		layoutLength += item.gObject.GetComponent<Renderer>().bounds.size.x + item.paddingLeft + item.paddingRight;
		// StickItems reads this cached Y and Z, so this method must run first.
		item.Pos = item.gObject.transform.localPosition;
	}	
  }

  void OnEnable() 
  {
  	StartCoroutine(AlignCoroutine());
  }

  IEnumerator AlignCoroutine() 
  {
  	yield return new WaitForEndOfFrame();
  	Align();
  }

  void StickItems()
  {
  	for (int i = 0; i < items.Count; i++) 
	{	
		items[i].gObject.transform.localPosition = new Vector3(items[i].paddingLeft, items[i].Pos.y, items[i].Pos.z);

		if (i > 0)
			items[i].gObject.transform.localPosition += Vector3.right * (items[i-1].EndCoordX + items[i-1].paddingRight);

		items[i].EndCoordX = items[i].gObject.transform.localPosition.x + items[i].gObject.GetComponent<Renderer>().bounds.size.x;
	}	
  }
}
