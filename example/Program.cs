/*
 * Runs the example in two parts. ShowWidgets builds bars, a bank area and a text row in one scene,
 * and a cartoon bar in a second scene after switching the game to ToonWars, then prints their
 * sizes and positions. ShowHangar builds the hangar three times, each after HangarScene.Serve
 * resets the shared static state, and prints the vehicle sale, the gold bank sale with its free
 * vehicle, and the VK button's cached avatar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The example: does the engine's part, builds the scene, runs frames and prints what each script
/// shows.
/// </summary>
public static class Program
{
    /// <summary>
    /// Keys for the VehicleParametersCounter registrations; only Speed is used.
    /// </summary>
    enum VehicleParameter { Speed, Armor }

    public static void Main()
    {
        ShowWidgets();
        ShowHangar();
    }

    static void ShowWidgets()
    {
        var scene = new SceneBuilder();
        var bar = Widgets.Bar<ProgressBar>(scene);
        var teamBar = Widgets.Bar<ProgressBarTeam>(scene);
        // Built without a filler, so its fillerSprite field is null and the bar has no "filler"
        // child.
        var noFillerBar = Widgets.Bar<ProgressBar>(scene, false);
        // Four lots at x 0, 250, 500 and 750 (i times Bank.LotOffset), each 200 wide, with no
        // parent.
        var area = Widgets.BankArea(scene, "bank", null, 100, 200, 300, 400);
        var row = Widgets.TextRow(scene, TextAligner.AnchorList.center);
        scene.Load();
        Engine.RunFrame();

        bar.Percentage = 0.5f;
        bar.BarColor = new Color(1, 0, 0);
        Console.WriteLine("Bar at 0.5: filler {0} in area {1}", Filler(bar).dimensions, bar.AreaToFill);
        bar.Scale = 2;
        Console.WriteLine("Bar at scale 2: background {0}, filler {1}", Background(bar).dimensions, Filler(bar).dimensions);
        bar.Percentage = 0;
        Console.WriteLine("Bar at 0: filler shown {0}", Filler(bar).gameObject.activeSelf);
        Console.WriteLine("Bar without filler, in the other game: active {0}", noFillerBar.gameObject.activeSelf);

        teamBar.Percentage = 0.25f;
        Console.WriteLine("Team bar at 0.25: filler {0}, edge {1}", Filler(teamBar).dimensions, teamBar.FillerEdge);

        // Switched before the cartoon scene is built and loaded; ShowHangar sets it back to Other.
        GameData.CurrentGame = Game.ToonWars;
        var cartoonScene = new SceneBuilder();
        var cartoon = Widgets.CartoonBar(cartoonScene);
        cartoonScene.Load();
        cartoon.Percentage = 0.5f;
        Console.WriteLine("Cartoon bar at 0.5 (ToonWars): active {0}, edge {1}", cartoon.gameObject.activeSelf, cartoon.FillerEdge);

        Console.WriteLine("Bank area: content length {0}", area.scrollArea.ContentLength);
        // Hides lot 1, at x 250. The area is then turned off and on and a frame is run before lot
        // 2's position and the content length are read again.
        area.SetActiveBankLot(1, false);
        area.gameObject.SetActive(false);
        area.gameObject.SetActive(true);
        Engine.RunFrame();
        Console.WriteLine("Lot 1 hidden: lot 2 at {0}, content length {1}", area.lots[2].transform.localPosition.x, area.scrollArea.ContentLength);
        area.ShowBankLot(1);
        Console.WriteLine("Lot 1 shown: lot 2 at {0}", area.lots[2].transform.localPosition.x);

        Console.WriteLine("Text row, centered: row at {0}, items at {1} and {2}", row.transform.localPosition.x,
            row.items[0].gObject.transform.localPosition.x, row.items[1].gObject.transform.localPosition.x);
        row.ResizeButton();
        Console.WriteLine("Button stretched over the row: {0}", row.btnUp.dimensions);
        row.ResetButtonSize();
        Console.WriteLine("Button reset: {0}", row.btnUp.dimensions);

        // Two speeds are registered and the ignore call follows, so the 70 comes after it. The
        // value is printed after all four calls.
        VehicleParametersCounter<float>.Register(VehicleParameter.Speed, 40);
        VehicleParametersCounter<float>.Register(VehicleParameter.Speed, 55);
        VehicleParametersCounter<float>.IgnoreRegisration(VehicleParameter.Speed);
        VehicleParametersCounter<float>.Register(VehicleParameter.Speed, 70);
        Console.WriteLine("Largest speed registered before the ignore: {0}", VehicleParametersCounter<float>.GetValue(VehicleParameter.Speed));
        Engine.Unload();
    }

    static void ShowHangar()
    {
        // ShowWidgets left the game at ToonWars.
        GameData.CurrentGame = Game.Other;
        HangarScene.Serve();
        // The offer ends two seconds after Now instead of after Serve's hour, so the three ticks
        // below run past its end.
        SpecialOfferParams.EndTime = HangarScene.Now + 2;
        SpecialOfferParams.TanksOnSale = new List<int> { 2, 3 };
        SpecialOfferParams.SaleRatio = 30;
        // Vehicles 1, 2 and 3 each get a shop selector listed at 1000. Serve makes the player own
        // only vehicle 1, and only 2 and 3 are on sale.
        var hangar = HangarScene.Start(1, 2, 3);
        var offer = hangar.offer;
        Console.WriteLine("Hangar started on {0}: camouflage \"{1}\", bank \"{2}\", sale sign {3} \"{4}\", badge shown {5}", GUIPager.ActivePage,
            offer.lblFreeCamo.text, offer.lblFreeCamoBankGold.text, offer.sprTankSalePercent.activeSelf, offer.lblTankSalePercent.text.Replace("\n", " "), offer.wrapper.activeSelf);
        SpecialOffer.OnSpecialOfferClicked("btnSpecialOffer");
        Console.WriteLine("Offer button, vehicle sale: page {0}, sale badges on vehicles 1, 2, 3: {1}, {2}, {3}", GUIPager.ActivePage,
            hangar.SaleBadge(1).activeSelf, hangar.SaleBadge(2).activeSelf, hangar.SaleBadge(3).activeSelf);
        // Puts vehicle 2, which is on sale, in view with the buying box at 700: its list price of
        // 1000 less the 30 percent sale.
        hangar.hangar.TankInView = hangar.hangar.TankSelectors[2].userTank;
        hangar.hangar.BuyingBox.Price = 700;
        for (int second = 1; second <= 3; second++)
        {
            // Given a one-second frame, HangarController.Update ticks once per pass, moving server
            // time to Now+1, Now+2 and Now+3. The third tick is past EndTime at Now+2.
            Engine.RunFrame(1);
            Console.WriteLine("Tick {0}: remaining {1}, badge shown {2}, buying box price {3}, sale sign {4}, sale badges on vehicles 2, 3: {5}, {6}", second,
                offer.lblSpecialOfferRemaining.text, offer.wrapper.activeSelf, hangar.hangar.BuyingBox.Price, offer.sprTankSalePercent.activeSelf,
                hangar.SaleBadge(2).activeSelf, hangar.SaleBadge(3).activeSelf);
        }
        Engine.Unload();

        // Serve resets the offer, so this scene has no vehicle sale and no shop vehicles; the
        // offer is 2000 gold at bank lot 2 instead.
        HangarScene.Serve();
        SpecialOfferParams.Amount = 2000;
        SpecialOfferParams.Currency = "gold";
        SpecialOfferParams.BankPosition = 2;
        hangar = HangarScene.Start();
        offer = hangar.offer;
        var gold = hangar.bank.goldScrollArea;
        // Bank.Start labels each lot through SpecialOffer.GetSalePrice and falls back to the lot's
        // own amount. Without the sale, lot 2 would show 600.
        Console.WriteLine("Bank sale: gold lots show {0}", string.Join(", ", gold.lots.Select(lot => lot.lblAmount.text)));
        SpecialOffer.OnSpecialOfferClicked("btnSpecialOffer");
        Console.WriteLine("Offer button, gold bank sale: page {0}, gold area shown {1}, scrolled to {2:0.00}, badge shown {3}",
            GUIPager.ActivePage, gold.gameObject.activeSelf, gold.scrollArea.Value, offer.wrapper.activeSelf);
        hangar.hangar.OnBackClick("btnBack");
        Console.WriteLine("Back: page {0}, badge shown {1}", GUIPager.ActivePage, offer.wrapper.activeSelf);
        SpecialOffer.ShowFreeTankDetails("btnFreeTank");
        Console.WriteLine("Free vehicle: page {0}, \"{1}\"", GUIPager.ActivePage, offer.lblFreeTankDetails.text);
        SpecialOffer.OnRecieveFreeTankClick("btnRecieve");
        Console.WriteLine("Receive: page {0}", GUIPager.ActivePage);
        offer.OnBackClicked();
        Console.WriteLine("Back: page {0}", GUIPager.ActivePage);
        // Set before GoToBank, which calls CheckIfFreeTankInStock. Silver lot 1 is wired as the
        // offer's freeBankLotSilver.
        ProfileInfo.tanks[SpecialOffer.freeTankId] = new UserTank { id = SpecialOffer.freeTankId };
        hangar.hangar.GoToBank(ProfileInfo.PriceCurrency.Silver, false, 0);
        Console.WriteLine("Free vehicle owned, silver bank: lot 1 shown {0}", hangar.bank.silverScrollArea.lots[1].gameObject.activeSelf);
        Engine.Unload();

        HangarScene.Serve();
        VKAndroid.Instance.Me = new VKUser { Id = "2002" };
        // Caches a 48 by 32 PNG as base64 under the key for user 2002, whom Me now names in place
        // of Serve's 1001.
        PlayerPrefs.SetString("VkontakteUserPicture_2002", Convert.ToBase64String(HangarScene.BlankPng(48, 32)));
        hangar = HangarScene.Start();
        var avatar = hangar.vkButton.avatarTexture;
        Console.WriteLine("VK button of user 2002: avatar shown {0}, {1}x{2}", avatar.gameObject.activeSelf, avatar.texture.width, avatar.texture.height);
        hangar.vkButton.ShowVkLogoutConfirmWindow();
        // The button sits on the MainMenu page, so its parent tells whether that page stayed
        // active under the confirm page.
        Console.WriteLine("VK button clicked: page {0}, main menu still shown {1}", GUIPager.ActivePage, hangar.vkButton.transform.parent.gameObject.activeSelf);
        Engine.Unload();
    }

    /// <summary>
    /// Works only for bars built with a filler: without one, Widgets.Bar makes no "filler" child
    /// and Find returns null.
    /// </summary>
    static tk2dSlicedSprite Filler(ProgressBar bar)
    {
        return bar.transform.Find("filler").GetComponent<tk2dSlicedSprite>();
    }

    static tk2dSlicedSprite Background(ProgressBar bar)
    {
        return bar.transform.Find("bg").GetComponent<tk2dSlicedSprite>();
    }
}
