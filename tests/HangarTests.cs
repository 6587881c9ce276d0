/*
 * Checks the hangar scene's special offer, bank lots, vehicle shop, page pager, event dispatcher,
 * countdown text and VK avatar button by their visible state. The constructor serves the scene's
 * data with HangarScene.Serve. Each test then fills the static SpecialOfferParams or the game time
 * and calls Start, which builds the scene with the given vehicle ids and keeps it in hangar. The
 * countdown tests move time forward with the delta passed to Engine.RunFrame, and the base class
 * unloads the engine after every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class HangarTests : SceneTest
{
    /// <summary>
    /// Holds the scene from the latest Start, through which a test reaches its offer, bank, shop
    /// and hangar controller.
    /// </summary>
    HangarScene hangar;

    /// <summary>
    /// xUnit builds a new instance for each test, so Serve runs before every test, after the base
    /// constructor has set the game to Other.
    /// </summary>
    public HangarTests()
    {
        HangarScene.Serve();
    }

    HangarScene Start(params int[] vehicles)
    {
        return hangar = HangarScene.Start(vehicles);
    }

    /// <summary>
    /// Puts vehicle ids 2 and 3 on sale at 30 percent, which the tests expect as the sign text
    /// SALE, a line break and 30%.
    /// </summary>
    static void VehicleSale()
    {
        SpecialOfferParams.TanksOnSale = new List<int> { 2, 3 };
        SpecialOfferParams.SaleRatio = 30;
    }

    /// <summary>
    /// Sets up a bank sale of 2000 on the lot at position 2 in the given currency; the theory below
    /// expects a currency other than gold or silver to keep the bank closed.
    /// </summary>
    static void BankSale(string currency)
    {
        SpecialOfferParams.Amount = 2000;
        SpecialOfferParams.Currency = currency;
        SpecialOfferParams.BankPosition = 2;
    }

    [Fact]
    public void OfferStartFillsTheLabelsAndShowsTheVehicleSaleSign()
    {
        VehicleSale();
        var offer = Start().offer;
        Assert.Equal("MainMenu", GUIPager.ActivePage);
        // The free-camo label is the text Localizer builds with the value 10, matching the +10%
        // shown on both bank labels.
        Assert.Equal(Localizer.GetText("lblFreeCamo", 10f), offer.lblFreeCamo.text);
        Assert.Equal("+10%", offer.lblFreeCamoBankGold.text);
        Assert.Equal("+10%", offer.lblFreeCamoBankSilver.text);
        Assert.True(offer.sprTankSalePercent.activeSelf);
        Assert.False(offer.sprBlackFriday.activeSelf);
        Assert.Equal("SALE\n30%", offer.lblTankSalePercent.text);
        Assert.True(offer.wrapper.activeSelf);
    }

    [Fact]
    public void SeasonalSaleShowsItsSignKeepsItsOwnDeadlineAndItsButtonOpensTheShop()
    {
        VehicleSale();
        HangarController.BlackFriday = true;
        // The value is in seconds since the Unix epoch. At this instant the test expects 3600
        // seconds, one hour, left until the seasonal deadline. The seasonal sale leaves TankSale
        // and BankSale false even though VehicleSale ran.
        GameData.CurrentTimeStamp = (new DateTime(2014, 11, 30, 23, 0, 0) - DateTime.UnixEpoch).TotalSeconds;
        var offer = Start().offer;
        Assert.True(offer.sprBlackFriday.activeSelf);
        Assert.True(offer.sprTankSalePercent.activeSelf);
        Assert.True(offer.wrapper.activeSelf);
        Assert.Equal(3600, SpecialOffer.Remain);
        Assert.False(SpecialOffer.TankSale);
        Assert.False(SpecialOffer.BankSale);
        SpecialOffer.OnSpecialOfferClicked("btnSpecialOffer");
        Assert.Equal("VehicleShopWindow", GUIPager.ActivePage);
    }

    [Fact]
    public void NoSaleWhileTheServersTimeIsUnknown()
    {
        VehicleSale();
        BankSale("gold");
        // A zero timestamp counts as unknown: Remain is -1 and no sale runs.
        GameData.CurrentTimeStamp = 0;
        var offer = Start(2, 3).offer;
        Assert.Equal(-1, SpecialOffer.Remain);
        Assert.False(SpecialOffer.TankSale);
        Assert.False(SpecialOffer.BankSale);
        Assert.False(offer.wrapper.activeSelf);
        Assert.False(offer.sprTankSalePercent.activeSelf);
        // A one-second frame leaves the unknown time at 0 instead of moving it to 1.
        Engine.RunFrame(1);
        Assert.Equal(0, GameData.CurrentTimeStamp);
    }

    [Fact]
    public void CountdownEndsTheOfferAndRestoresPrices()
    {
        VehicleSale();
        BankSale("gold");
        // Makes the offer end two seconds after the scene's current time.
        SpecialOfferParams.EndTime = HangarScene.Now + 2;
        Start(2, 3);
        var offer = hangar.offer;
        // Opens the shop with the on-sale vehicle 2 in view, so that the end of the sale can be
        // checked on the shop's buying box.
        hangar.hangar.OnShopWindowEnter("btnShop");
        hangar.hangar.TankInView = hangar.hangar.TankSelectors[2].userTank;
        // While the sale runs, lot 2's label shows the sale amount.
        Assert.Equal("2000", hangar.bank.goldScrollArea.lots[2].lblAmount.text);

        Engine.RunFrame(0.5f);
        Engine.RunFrame(0.5f);
        // After 0.5 + 0.5 seconds, one of the two seconds remains.
        Assert.Equal("0:00:01", offer.lblSpecialOfferRemaining.text);
        Engine.RunFrame(1);
        // At two elapsed seconds the remainder is zero, yet the badge still shows; it goes only
        // with the next one-second frame.
        Assert.True(offer.wrapper.activeSelf);
        Engine.RunFrame(1);
        Assert.False(offer.wrapper.activeSelf);
        Assert.False(offer.sprTankSalePercent.activeSelf);
        // Ending the sale hides both vehicle badges, brings back the buying box at the full price
        // of 1000 and gives lot 2 its own amount of 600.
        Assert.False(hangar.SaleBadge(2).activeSelf || hangar.SaleBadge(3).activeSelf);
        Assert.Same(hangar.hangar.BuyingBox, hangar.hangar.CurrentBuyingBox);
        Assert.True(hangar.hangar.BuyingBox.gameObject.activeSelf);
        Assert.Equal(1000, hangar.hangar.BuyingBox.Price);
        Assert.Equal("600", hangar.bank.goldScrollArea.lots[2].lblAmount.text);

        // Overwriting the label shows that frames after the end no longer rewrite the countdown.
        offer.lblSpecialOfferRemaining.text = "removed";
        Engine.RunFrame(1);
        Assert.Equal("removed", offer.lblSpecialOfferRemaining.text);
    }

    /// <summary>
    /// Gold and silver open the Bank page on that currency's area, while an unknown currency stays
    /// on MainMenu with the gold area as shown.
    /// </summary>
    [Theory]
    [InlineData("gold", "Bank", true)]
    [InlineData("silver", "Bank", false)]
    [InlineData("copper", "MainMenu", true)]
    public void OfferButtonOpensTheBankOnTheSalesCurrencyAndLot(string currency, string page, bool goldShown)
    {
        BankSale(currency);
        Start();
        SpecialOffer.OnSpecialOfferClicked("btnSpecialOffer");
        Assert.Equal(page, GUIPager.ActivePage);
        var bank = hangar.bank;
        Assert.Equal(goldShown, bank.goldScrollArea.gameObject.activeSelf);
        var area = goldShown ? bank.goldScrollArea : bank.silverScrollArea;
        // Lot 2 starts at 2 * LotOffset, since lots lie LotOffset apart as WidgetTests shows, so
        // the bank scrolls to that start as a fraction of ContentLength; without the bank page the
        // value stays 0. Both are compared to three decimals.
        Assert.Equal(page == "Bank" ? 2 * Bank.LotOffset / area.scrollArea.ContentLength : 0, area.scrollArea.Value, 3);
    }

    [Fact]
    public void OfferButtonOpensTheShopWithBadgesOnUnownedVehicles()
    {
        VehicleSale();
        // Vehicle 1 joins the sale list yet is expected to have no badge, while 2 and 3 show one.
        SpecialOfferParams.TanksOnSale.Add(1);
        Start(1, 2, 3);
        SpecialOffer.OnSpecialOfferClicked("btnSpecialOffer");
        Assert.Equal("VehicleShopWindow", GUIPager.ActivePage);
        Assert.False(hangar.SaleBadge(1).activeSelf);
        Assert.True(hangar.SaleBadge(2).activeSelf);
        // The badge's percent text is read from its child named lblTankSalePercent.
        Assert.Equal("SALE\n30%", hangar.SaleBadge(3).transform.Find("lblTankSalePercent").GetComponent<tk2dTextMesh>().text);
    }

    [Fact]
    public void SalePriceIsOnlyForTheSalesLotAndCurrencyWhileItRuns()
    {
        BankSale("silver");
        var offer = Start().offer;
        int amount;
        // A true result gives the amount 2000 only for lot 2 in silver, and silver's third lot
        // label shows that amount in place of its own.
        Assert.True(offer.GetSalePrice(2, "silver", out amount));
        Assert.Equal(2000, amount);
        Assert.Equal(new[] { "10000", "25000", "2000" }, hangar.bank.silverScrollArea.lots.Select(l => l.lblAmount.text));
        Assert.False(offer.GetSalePrice(1, "silver", out amount));
        Assert.False(offer.GetSalePrice(2, "gold", out amount));
        // A false result leaves amount at 0.
        Assert.Equal(0, amount);
        // Once the time reaches EndTime the sale is over, so the end time itself is excluded.
        GameData.CurrentTimeStamp = SpecialOfferParams.EndTime;
        Assert.False(offer.GetSalePrice(2, "silver", out amount));
    }

    [Fact]
    public void FreeVehicleDetailsReceiveAndBackAreLogged()
    {
        var offer = Start().offer;
        SpecialOffer.ShowFreeTankDetails("btnFreeTank");
        Assert.Equal("FreeTankDetails", GUIPager.ActivePage);
        // The details text carries the price together with its currency.
        Assert.Contains("4.99 USD", offer.lblFreeTankDetails.text);

        // Console output is captured between the two SetOut calls, since the stub's Debug.Log
        // writes to Console.
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        SpecialOffer.OnRecieveFreeTankClick("btnRecieve");
        // The page is read before Back: receiving the vehicle opens the bank on gold, and Back
        // then returns to the details page.
        var page = GUIPager.ActivePage;
        offer.OnBackClicked();
        Console.SetOut(console);
        Assert.Equal("Bank", page);
        Assert.True(hangar.bank.goldScrollArea.gameObject.activeSelf);
        Assert.Equal("FreeTankDetails", GUIPager.ActivePage);
        // Both log lines carry the free vehicle's id, 12.
        Assert.Contains("SpecialOffer / OnRecieveFreeTankClick / FreeVehicle Accepted / 12", log.ToString());
        Assert.Contains("SpecialOffer / OnBackClicked / FreeVehicle Rejected / 12", log.ToString());
        Assert.True(hangar.bank.goldScrollArea.lots[1].gameObject.activeSelf);

        // Lot 1 shows while the free vehicle is missing from ProfileInfo.tanks; once it is there,
        // going to the bank hides lot 1 in both currencies.
        ProfileInfo.tanks[SpecialOffer.freeTankId] = new UserTank();
        hangar.hangar.GoToBank(ProfileInfo.PriceCurrency.Gold, false, 0);
        Assert.False(hangar.bank.goldScrollArea.lots[1].gameObject.activeSelf);
        Assert.False(hangar.bank.silverScrollArea.lots[1].gameObject.activeSelf);
    }

    [Fact]
    public void BadgeShowsOnTheListedPagesWhileAnOfferRuns()
    {
        BankSale("gold");
        var offer = Start().offer;
        Assert.True(offer.wrapper.activeSelf);
        // While the offer runs, the badge hides on the Bank page and shows on VehicleShopWindow
        // and MainMenu.
        GUIPager.SetActivePage("Bank", false, true);
        Assert.False(offer.wrapper.activeSelf);
        GUIPager.SetActivePage("VehicleShopWindow", false, true);
        Assert.True(offer.wrapper.activeSelf);
        // With the time at EndTime, the badge hides even on MainMenu.
        GameData.CurrentTimeStamp = SpecialOfferParams.EndTime;
        GUIPager.SetActivePage("MainMenu", false, true);
        Assert.False(offer.wrapper.activeSelf);
    }

    [Fact]
    public void ShopWindowTakesItsPartsFromTheRunningHangar()
    {
        Start(2);
        var controller = hangar.hangar;
        Assert.Equal(2, controller.TankSelectors[2].userTank.id);
        // Reads the shop's non-public instance properties by reflection and expects each one to be
        // the very object the hangar controller holds. A renamed property makes GetProperty give
        // null, and the test then throws.
        foreach (var (part, expected) in new (string, object)[] { ("rentBox", controller.rentBox), ("rentingBox", controller.rentingBox),
            ("rentedBox", controller.rentedBox), ("tankPanelBackground", controller.bottomGuiPanel), ("panel2d", controller.tankPanel2d),
            ("selectSound", controller.tankSelectSound) })
            Assert.Same(expected, typeof(TankShopWindow).GetProperty(part, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hangar.shop));
    }

    [Fact]
    public void PagerHidesTheLeftPageKeepsPopupsOverItAndGoesBack()
    {
        Start();
        var gui = hangar.offer.transform.parent;
        // Bank replaces MainMenu, and the call with both flags true keeps Bank visible under
        // VKLogoutConfirm.
        GUIPager.SetActivePage("Bank", false, false);
        GUIPager.SetActivePage("VKLogoutConfirm", true, true);
        Assert.False(gui.Find("MainMenu").gameObject.activeSelf);
        Assert.True(gui.Find("Bank").gameObject.activeSelf);
        Assert.True(gui.Find("VKLogoutConfirm").gameObject.activeSelf);
        // The first Back only closes the popup, and a second Back stays on Bank.
        GUIPager.Back();
        Assert.Equal("Bank", GUIPager.ActivePage);
        Assert.False(gui.Find("VKLogoutConfirm").gameObject.activeSelf);
        GUIPager.Back();
        Assert.Equal("Bank", GUIPager.ActivePage);
    }

    [Fact]
    public void DispatcherCallsHandlersInPriorityOrderUntilUnsubscribed()
    {
        var calls = new List<int>();
        Action<EventId, EventInfo> late = (id, info) => calls.Add(5), early = (id, info) => calls.Add(1);
        // Priority 1 runs before priority 5 whatever the order of subscribing, so the first Send
        // records 1 then 5, and the second, after early is removed, records only 5.
        Dispatcher.Subscribe(EventId.AfterHangarInit, late, 5);
        Dispatcher.Subscribe(EventId.AfterHangarInit, early, 1);
        Dispatcher.Send(EventId.AfterHangarInit, null);
        Dispatcher.Unsubscribe(EventId.AfterHangarInit, early);
        Dispatcher.Send(EventId.AfterHangarInit, null);
        // Removing late as well leaves the static dispatcher with none of this test's handlers.
        Dispatcher.Unsubscribe(EventId.AfterHangarInit, late);
        Assert.Equal(new[] { 1, 5, 5 }, calls);
    }

    /// <summary>
    /// 3725 seconds are 1 hour, 2 minutes and 5 seconds; padHours gives two-digit hours, and a
    /// negative count shows all zeros.
    /// </summary>
    [Theory]
    [InlineData(3725, false, "1:02:05")]
    [InlineData(3725, true, "01:02:05")]
    [InlineData(-5, false, "0:00:00")]
    public void CountdownTextShowsHoursMinutesAndSeconds(long seconds, bool padHours, string text)
    {
        Assert.Equal(text, Clock.GetTimerString(seconds, padHours));
    }

    [Theory]
    [InlineData("1001", true)]
    [InlineData("3003", false)]
    public void VkButtonShowsTheCachedAvatarOrTheUnknownOneAndOpensTheLogoutConfirmOverThePage(string user, bool cached)
    {
        // Caches a 48 by 32 PNG, base64 encoded, as the avatar of user 1001 only. User 3003 finds
        // no key, so the stub's GetString gives an empty string.
        PlayerPrefs.SetString("VkontakteUserPicture_1001", Convert.ToBase64String(HangarScene.BlankPng(48, 32)));
        VKAndroid.Instance.Me = new VKUser { Id = user };
        var button = Start().vkButton;
        Assert.Equal(cached, button.avatarTexture.gameObject.activeSelf);
        Assert.Equal(!cached, button.unknownAvatarSprite.gameObject.activeSelf);
        if (cached)
            Assert.Equal(new[] { 48, 32 }, new[] { button.avatarTexture.texture.width, button.avatarTexture.texture.height });
        button.ShowVkLogoutConfirmWindow();
        Assert.Equal("VKLogoutConfirm", GUIPager.ActivePage);
        // The confirm window opens over the page, so the button's parent stays active.
        Assert.True(button.transform.parent.gameObject.activeSelf);
    }
}
