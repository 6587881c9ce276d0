using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hangar: its parts, the timer that ticks once a second, and the moves between its pages.
/// </summary>
public class HangarController : MonoBehaviour
{
	public enum ActionBoxType
	{
		Buy,
		Rent,
		Renting,
		Rented
	}

	public static HangarController Instance { get; private set; }

	/// <summary>Whether the seasonal sale runs, as the server says.</summary>
	public static bool BlackFriday { get; set; }

	/// <summary>Raised once a second with the server's time.</summary>
	public static event Action<double> OnTimerTick;

	public HangarBuyingBox BuyingBox;
	public HangarRentBox rentBox;
	public HangarRentingBox rentingBox;
	public HangarRentedBox rentedBox;
	public MeshFilter bottomGuiPanel;
	public tk2dUIScrollableArea tankPanel2d;
	public AudioClip tankSelectSound;
	/// <summary>The shop's vehicle selectors by vehicle id.</summary>
	public Dictionary<int, TankShopWindow.TankSelectorPair> TankSelectors = new Dictionary<int, TankShopWindow.TankSelectorPair>();

	float sinceTick;

	public HangarBuyingBox CurrentBuyingBox { get; set; }
	public UserTank CurrentTank { get; set; }
	public UserTank TankInView { get; set; }

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		GUIPager.SetActivePage("MainMenu", false, false);
		Dispatcher.Send(EventId.AfterHangarInit, null);
	}

	void Update()
	{
		for (sinceTick += Time.deltaTime; sinceTick >= 1; sinceTick -= 1)
		{
			// The server's time, once set, goes on a second at a time.
			if (GameData.CurrentTimeStamp > 0)
				GameData.CurrentTimeStamp += 1;
			if (OnTimerTick != null)
				OnTimerTick(GameData.CurrentTimeStamp);
		}
	}

	void OnDestroy()
	{
		Instance = null;
		OnTimerTick = null;
	}

	/// <summary>Shows the box of that type and hides the others.</summary>
	public void SetActionBoxType(ActionBoxType type)
	{
		BuyingBox.gameObject.SetActive(type == ActionBoxType.Buy);
		rentBox.gameObject.SetActive(type == ActionBoxType.Rent);
		rentingBox.gameObject.SetActive(type == ActionBoxType.Renting);
		rentedBox.gameObject.SetActive(type == ActionBoxType.Rented);
	}

	public void OnShopWindowEnter(string btnName)
	{
		GUIPager.SetActivePage("VehicleShopWindow", false, true);
		SpecialOffer.SetActiveTankSaleSign(true);
	}

	/// <summary>Opens the bank on that currency's area, scrolled to the lot when asked.</summary>
	public void GoToBank(ProfileInfo.PriceCurrency currency, bool toLot, int lot)
	{
		GUIPager.SetActivePage("Bank", false, true);
		var gold = currency == ProfileInfo.PriceCurrency.Gold;
		Bank.Instance.goldScrollArea.gameObject.SetActive(gold);
		Bank.Instance.silverScrollArea.gameObject.SetActive(!gold);
		SpecialOffer.Instance.CheckIfFreeTankInStock();
		if (toLot)
		{
			var area = gold ? Bank.Instance.goldScrollArea : Bank.Instance.silverScrollArea;
			area.scrollArea.Value = area.lots[lot].transform.localPosition.x / area.scrollArea.ContentLength;
		}
	}

	public void OnBackClick(string btnName)
	{
		GUIPager.Back();
	}
}
