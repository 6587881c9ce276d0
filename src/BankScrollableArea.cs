using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BankScrollableArea : MonoBehaviour
{
	// Our wrapper, wich we should reposition lots for the inflation effect
	public GameObject ContentWrapper;
	public tk2dUIScrollableArea scrollArea;
	public List<BankLot> lots;
	
	/// <summary>
	/// Shows or hides one lot and shifts every later lot by Bank.LotOffset, right on show and left
	/// on hide, so the row keeps no gap. Lots before lotIndex stay put.
	/// </summary>
	public void SetActiveBankLot(int lotIndex, bool activate)
	{
		// Already in the requested state: returning here keeps later lots from being shifted
		// twice.
		if (lots[lotIndex].gameObject.activeSelf == activate)
			return;
		
		// Reposition our lots
		for (int i = 0; i != lots.Count; ++i) {
			// Move lots on the right from us
			if (i > lotIndex)
				lots[i].transform.localPosition += (i > lotIndex && activate) ? Vector3.right * Bank.LotOffset : Vector3.left * Bank.LotOffset;
			else if (i == lotIndex)
				lots[i].gameObject.SetActive(activate);
		}
	}
	
	/// <summary>
	/// Show-only form of SetActiveBankLot; does nothing if the lot is already visible.
	/// </summary>
	public void ShowBankLot(int lotIndex)
	{
		if (lots[lotIndex].gameObject.activeSelf)
			return;
		
		// Reposition our lots
		for (int i = 0; i != lots.Count; ++i) {
			// Move lots on the right from us
			if (i > lotIndex)
				lots[i].transform.localPosition += Vector3.right * Bank.LotOffset;
			// And show it
			else if (i == lotIndex)
				lots[i].gameObject.SetActive(true);
		}
	}
	
	void OnEnable()
	{
		// wait until the end of the frame to avoid scrollview display issues  
		StartCoroutine(MeasureScrollArea());		
	}
	
	IEnumerator MeasureScrollArea()
    {
		// Content size is only reliable after this frame's layout, so measuring earlier gives a
		// wrong scroll length.
		yield return new WaitForEndOfFrame();
        scrollArea.ContentLength = scrollArea.MeasureContentLength();
    }
}
