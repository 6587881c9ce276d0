/*
 * Runs the hangar's special-offer display: a countdown label, a wrapper of sale signs, and sale
 * badges on vehicle selectors. When the hangar finishes initialising, SetSpecialOffer fills the
 * free-camo labels, sets the signs, shows or hides the wrapper and subscribes OnTickSpecialOffer
 * to the hangar timer. Each tick reformats the countdown from Remain; once Remain goes negative,
 * the handler unsubscribes itself, hides the wrapper and badges, restores the regular buy box and
 * refreshes the bank lots. Remain, TankSale and BankSale are static and read SpecialOfferParams,
 * but the Black Friday branch of Remain also reads Instance, which is set in Awake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SpecialOffer : MonoBehaviour
{
    public const int freeTankId = 6;       //id танка зам
    public const int freeCamoId = 11;      //id камуфляжа

    public tk2dTextMesh lblSpecialOfferRemaining;
    public GameObject wrapper;
    public GameObject freeBankLotSilver;
    public GameObject freeBankLotGold;
    public tk2dTextMesh lblFreeTankDetails;
    
    public GameObject sprTankSalePercent;
    public tk2dTextMesh lblTankSalePercent;
    public GameObject sprBlackFriday;
    public tk2dTextMesh lblFreeCamo;
    public tk2dTextMesh lblFreeCamoBankGold;
    public tk2dTextMesh lblFreeCamoBankSilver;

    static Dictionary<string, int> dayEndings;

    /// <summary>
    /// Countdown target used instead of SpecialOfferParams.EndTime while
    /// HangarController.BlackFriday is set.
    /// </summary>
    DateTime blackFridayDeadline = new DateTime(2014, 12, 1);

    /// <summary>
    /// ShowHideSaleSign and SetSpecialOffer both test the active page against this list before
    /// showing the wrapper.
    /// </summary>
    private static List<string> pagesWithSaleSign = new List<string>() { "MainMenu", "VehicleShopWindow" };

    public string TimeRemainingString { get; private set; }


    public static SpecialOffer Instance { get; private set; }

    /// <summary>
    /// Seconds left in the running offer; any value not above zero means no offer, and every sale
    /// check here requires Remain &gt; 0.
    /// </summary>
    public static long Remain
    {
        get
        {
            // A zero timestamp returns -1, so all offer checks fail until a real time is
            // available.
            if (HelpTools.Approximately((float)GameData.CurrentTimeStamp, 0, 0.000001f))
            {
                return -1;
            }

            if (HangarController.BlackFriday)
            {
                // Converts the timestamp to a DateTime and counts down to the fixed deadline; for
                // example, 90 minutes before it gives 5400.
                return (long)(Instance.blackFridayDeadline - MiscTools.TimestampToDate(GameData.CurrentTimeStamp, false)).TotalSeconds;
            }

            // The fraction is truncated: EndTime 1000.9 with timestamp 400 gives 600.
            return (long) (SpecialOfferParams.EndTime - GameData.CurrentTimeStamp);
        }
    }

    void Awake()
    {
        // Once the hangar is initialised, SetSpecialOffer adds the tick subscription that
        // OnDestroy removes.
        Dispatcher.Subscribe(EventId.AfterHangarInit, SetSpecialOffer, 3);

        Instance = this;
    }


    void OnDestroy()
    {
        // Both handlers are removed because the dispatcher and the timer event are static and
        // would otherwise still call this component.
        Dispatcher.Unsubscribe(EventId.AfterHangarInit, SetSpecialOffer);
        HangarController.OnTimerTick -= OnTickSpecialOffer;
        Instance = null;
    }


    /// <summary>
    /// Runs on every hangar timer tick. Because the handler removes itself, the teardown below runs
    /// once when Remain first drops below zero.
    /// </summary>
    public void OnTickSpecialOffer(double timeStamp)
    {
        TimeRemainingString = Clock.GetTimerString(Remain, false);
        lblSpecialOfferRemaining.text = TimeRemainingString;
        if (Remain < 0)
        {
            HangarController.OnTimerTick -= OnTickSpecialOffer;
            wrapper.SetActive(false);
            // If the shop shows a vehicle the player does not own, its sale box is swapped for the
            // plain buy box at the vehicle's list price.
            if (GUIPager.ActivePage == "VehicleShopWindow" && !ProfileInfo.tanks.ContainsKey(HangarController.Instance.TankInView.id))
            {
                HangarController.Instance.CurrentBuyingBox = HangarController.Instance.BuyingBox;
                HangarController.Instance.SetActionBoxType(HangarController.ActionBoxType.Buy);
                HangarController.Instance.CurrentBuyingBox.Price = HangarController.Instance.TankInView.info.price;
            }
            sprTankSalePercent.SetActive(false);
            // TankSale is already false here; hiding the badges needs only the listed vehicles.
            SetActiveTankSaleSign(false);
            Bank.Instance.SetEachBankLot();  //обновляем банки на случай, если не хватает денег
        }
    }

    /// <summary>
    /// Black Friday excludes this flag; that mode shows its own banner in SetOfferSigns.
    /// </summary>
    public static bool TankSale
    {
        get
        {
            return Remain > 0 && SpecialOfferParams.TanksOnSale != null && SpecialOfferParams.TanksOnSale.Count > 0 && !HangarController.BlackFriday;
        }
    }

    /// <summary>
    /// GetSalePrice and OnSpecialOfferClicked also match BankPosition and Currency before applying
    /// this sale.
    /// </summary>
    public static bool BankSale
    {
        get { return Remain > 0 && !HangarController.BlackFriday && SpecialOfferParams.Amount > 0; }
    }



    /// <summary>
    /// Called on a page change. Its condition matches the one in SetSpecialOffer.
    /// </summary>
    public static void ShowHideSaleSign(string toPage)
    {
        Instance.wrapper.SetActive(pagesWithSaleSign.Contains(toPage) && Remain > 0 && (HangarController.BlackFriday || BankSale || TankSale));
    }

    /// <summary>
    /// Hides lot 1 in both the gold and the silver bank once the player owns freeTankId.
    /// </summary>
    public void CheckIfFreeTankInStock()
    {
        if (ProfileInfo.tanks.ContainsKey(freeTankId))
        {
            Bank.Instance.goldScrollArea.SetActiveBankLot(1, false);
            Bank.Instance.silverScrollArea.SetActiveBankLot(1, false);
        }
    }

    /// <summary>
    /// OnClick on button FreeTank details in FreeTankDetails window
    /// </summary>
    public static void OnRecieveFreeTankClick(string buttonName)
    {
        // Unlike OnSpecialOfferClicked, this opens the gold bank with false and 0 rather than true
        // and BankPosition, then logs the acceptance with the player's level.
        HangarController.Instance.GoToBank(ProfileInfo.PriceCurrency.Gold, false, 0);
        GoogleAnalyticsWrapper.LogEvent(new CustomEventHitBuilder()
                       .SetParameter(GAEvent.Category.SpecialOffer) // event Category
                       .SetParameter<GAEvent.Action>() // event Action
                       .SetSubject(GAEvent.Subject.FreeVehicle)
                       .SetParameter(GAEvent.Label.Accepted)
                       .SetValue(ProfileInfo.Level)); 
    }

    /// <summary>
    /// On click on Special offer button either left panel or main menu fry
    /// </summary>
    public static void OnSpecialOfferClicked(string btnName)
    {
        // Black Friday takes precedence, then a bank sale, then a vehicle sale; with none of them
        // active, the click does nothing.
        if (HangarController.BlackFriday)
        {
            HangarController.Instance.OnShopWindowEnter(btnName);
        }
        else if (BankSale)
        {
            // A Currency other than "gold" or "silver" matches no case, and nothing opens.
            switch (SpecialOfferParams.Currency)
            {
                case "gold":
                    HangarController.Instance.GoToBank(ProfileInfo.PriceCurrency.Gold, true, SpecialOfferParams.BankPosition);
                    break;
                case "silver":
                    HangarController.Instance.GoToBank(ProfileInfo.PriceCurrency.Silver, true, SpecialOfferParams.BankPosition);
                    break;
            }

        }
        else if (TankSale)
        {
            HangarController.Instance.OnShopWindowEnter(btnName);
        }
    }

    public void OnBackClicked()
    {
        HangarController.Instance.OnBackClick("btnBack");
        // Logs the rejection with the player's level after navigating back.
        GoogleAnalyticsWrapper.LogEvent(new CustomEventHitBuilder()
                       .SetParameter(GAEvent.Category.SpecialOffer) // event Category
                       .SetParameter<GAEvent.Action>() // event Action
                       .SetSubject(GAEvent.Subject.FreeVehicle)
                       .SetParameter(GAEvent.Label.Rejected)
                       .SetValue(ProfileInfo.Level));
    }

    /// <summary>
    /// Only the lot at BankPosition in the offer's Currency gets a price, e.g. BankPosition 2,
    /// "gold", Amount 500 yields true and 500 for lot 2 gold but false and 0 for lot 2 silver.
    /// </summary>
    public bool GetSalePrice(int lotNumber, string currency, out int specialOfferAmount)
    {
        if (lotNumber == SpecialOfferParams.BankPosition && currency == SpecialOfferParams.Currency && BankSale)
        {
            specialOfferAmount = SpecialOfferParams.Amount;
            return true;
        }
        specialOfferAmount = 0;
        return false;
    }

    /// <summary>
    /// On click on buy button right under free tank info
    /// </summary>
    public static void ShowFreeTankDetails(string btnName)
    {
        // The page is activated first, then its label is filled from the localized template with
        // the store item's localized price.
        GUIPager.SetActivePage("FreeTankDetails", false, true);
        Instance.lblFreeTankDetails.text = Localizer.GetText("lblFreeTankDetails", Unibiller.GetPurchasableItemById("telrono.250_gold").localizedPriceString);
    }

    public static void SetActiveTankSaleSign(bool activate)
    {
        // Shows badges only during a vehicle sale and hides them for any listed vehicles; each listed
        // id must have a selector holding a "sprTankSaleSign" child, or the lookups throw.
        if (activate ? !TankSale : SpecialOfferParams.TanksOnSale == null) return;
        foreach (int tankId in SpecialOfferParams.TanksOnSale)
        {
            var shopTabelem = HangarController.Instance.TankSelectors[tankId].toggle.transform;
            GameObject sprTankSaleSign = shopTabelem.Find("sprTankSaleSign").gameObject;
            GameObject lbltxtTankSalePercent = sprTankSaleSign.transform.Find("lblTankSalePercent").gameObject;
            // Owned vehicles always have the badge hidden, whatever activate is.
            if (!ProfileInfo.tanks.ContainsKey(tankId))
            {
                sprTankSaleSign.SetActive(activate);
                // Text is written only when showing; SaleRatio 30 gives "SALE" on one line and
                // "30%" on the next.
                if (activate && lbltxtTankSalePercent)
                {
                    lbltxtTankSalePercent.GetComponent<tk2dTextMesh>().text = "SALE\n" + SpecialOfferParams.SaleRatio + "%";
                }
            }
            else
            {
                sprTankSaleSign.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Handler for AfterHangarInit.
    /// </summary>
    private void SetSpecialOffer(EventId id, EventInfo info)
    {
        // Scales the camo's damageGain to a percent, so 0.15 becomes 15.
        float damageGain = (float)BodykitShop<Pattern>.Instance.GetItemById(freeCamoId).damageGain * 100;
        if (lblFreeCamo == null || lblFreeCamoBankSilver == null || lblFreeCamoBankGold == null)
        {
            Debug.LogError("lblFreeCamo == null || lblFreeCamoBankSilver == null || lblFreeCamoBankGold == null");
            // Returning here also skips the signs, the wrapper and the tick subscription, so the
            // countdown never starts.
            return;
        }
        lblFreeCamo.text = Localizer.GetText("lblFreeCamo", damageGain);
        lblFreeCamoBankSilver.text = lblFreeCamoBankGold.text = "+" + damageGain + "%";

        SetOfferSigns();

        Instance.wrapper.SetActive(pagesWithSaleSign.Contains(GUIPager.ActivePage) && Remain > 0 && (HangarController.BlackFriday || BankSale || TankSale));
        HangarController.OnTimerTick += OnTickSpecialOffer;
    }

    /// <summary>
    /// During Black Friday the banner and the percent sprite are shown without rewriting the
    /// percent text. Otherwise the percent sprite appears only during a vehicle sale, carrying
    /// SaleRatio.
    /// </summary>
    void SetOfferSigns()
    {
        if (HangarController.BlackFriday)
        {
            sprBlackFriday.SetActive(true);
            sprTankSalePercent.SetActive(true);
        }
        else
        {
            sprBlackFriday.SetActive(false);
            if (TankSale)
            {
                sprTankSalePercent.SetActive(true);
                lblTankSalePercent.text = "SALE\n" + SpecialOfferParams.SaleRatio + "%";
            }
            else
            {
                sprTankSalePercent.SetActive(false);
            }
        }
    }
}
