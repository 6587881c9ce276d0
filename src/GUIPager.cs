using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the GUI root, whose children are the pages, each named by its page. Shows one page at a
/// time, or a popup over it, and keeps the pages left to go back to.
/// </summary>
public class GUIPager : MonoBehaviour
{
	static GUIPager instance;
	static readonly Stack<string> history = new Stack<string>();

	public static string ActivePage { get; private set; }

	void Awake()
	{
		instance = this;
		history.Clear();
		ActivePage = null;
	}

	/// <summary>
	/// Shows page, hiding the current one unless page is a popup over it; remember keeps the
	/// current one to go back to.
	/// </summary>
	public static void SetActivePage(string page, bool popup, bool remember)
	{
		if (ActivePage != null)
		{
			if (remember)
				history.Push(ActivePage);
			if (!popup)
				instance.transform.Find(ActivePage).gameObject.SetActive(false);
		}
		instance.transform.Find(page).gameObject.SetActive(true);
		ActivePage = page;
		if (SpecialOffer.Instance)
			SpecialOffer.ShowHideSaleSign(page);
	}

	/// <summary>Goes back to the page before the current one, if one was kept.</summary>
	public static void Back()
	{
		if (history.Count > 0)
			SetActivePage(history.Pop(), false, false);
	}
}
