using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The hangar's scene: the GUI root and its pages, the hangar with its boxes and the shop's vehicle
/// selectors, the special offer with its labels and signs, and the bank with its gold and silver
/// areas. Serve plays the server's, the store's and the profile's part.
/// </summary>
public class HangarScene
{
    public const double Now = 1800000000;

    public readonly HangarController hangar;
    public readonly SpecialOffer offer;
    public readonly Bank bank;
    public readonly TankShopWindow shop;
    public readonly VkLogoutButton vkButton;

    /// <summary>An offer running for an hour from now with nothing on sale yet, a 10% camouflage, the
    /// store's 250 gold, and a level 12 player, signed in to VK as 1001, who owns vehicle 1.</summary>
    public static void Serve()
    {
        GameData.CurrentTimeStamp = Now;
        HangarController.BlackFriday = false;
        SpecialOfferParams.EndTime = Now + 3600;
        SpecialOfferParams.Amount = SpecialOfferParams.BankPosition = SpecialOfferParams.SaleRatio = 0;
        SpecialOfferParams.Currency = null;
        SpecialOfferParams.TanksOnSale = null;
        BodykitShop<Pattern>.Instance.items[SpecialOffer.freeCamoId] = new Pattern { damageGain = 0.1 };
        Unibiller.Catalog["telrono.250_gold"] = new PurchasableItem { localizedPriceString = "4.99 USD" };
        ProfileInfo.tanks.Clear();
        ProfileInfo.tanks[1] = new UserTank { id = 1 };
        ProfileInfo.Level = 12;
        VKAndroid.Instance.Me = new VKUser { Id = "1001" };
    }

    /// <summary>Builds the hangar, loads it and runs its first frame, as the game starts it.</summary>
    public static HangarScene Start(params int[] vehicles)
    {
        var scene = new SceneBuilder();
        var hangar = new HangarScene(scene, vehicles);
        scene.Load();
        Engine.RunFrame();
        return hangar;
    }

    /// <summary>Builds the hangar with a shop selector for each vehicle, listed at 1000 each.</summary>
    public HangarScene(SceneBuilder scene, params int[] vehicles)
    {
        var gui = scene.Object("GUI");
        scene.Add<GUIPager>(gui);
        var pages = new Dictionary<string, GameObject>();
        foreach (var page in new[] { "MainMenu", "VehicleShopWindow", "Bank", "FreeTankDetails", "VKLogoutConfirm" })
            pages[page] = scene.Object(page, gui, active: false);

        var selectors = new Dictionary<int, TankShopWindow.TankSelectorPair>();
        foreach (var id in vehicles)
        {
            var toggle = scene.Add<tk2dUIToggleControl>(scene.Object("tank" + id, pages["VehicleShopWindow"]));
            scene.Label(scene.Object("sprTankSaleSign", toggle.gameObject, active: false), "lblTankSalePercent");
            selectors[id] = new TankShopWindow.TankSelectorPair(new UserTank { id = id, info = { price = 1000 } }, toggle, null);
        }
        shop = scene.Add<TankShopWindow>(pages["VehicleShopWindow"]);

        var hangarObject = scene.Object("Hangar");
        hangar = scene.Add<HangarController>(hangarObject, "TankSelectors", selectors,
            "BuyingBox", scene.Add<HangarBuyingBox>(scene.Object("buy", hangarObject)),
            "rentBox", scene.Add<HangarRentBox>(scene.Object("rent", hangarObject, active: false)),
            "rentingBox", scene.Add<HangarRentingBox>(scene.Object("renting", hangarObject, active: false)),
            "rentedBox", scene.Add<HangarRentedBox>(scene.Object("rented", hangarObject, active: false)),
            "bottomGuiPanel", scene.Add<MeshFilter>(scene.Object("panel", hangarObject)),
            "tankPanel2d", scene.Add<tk2dUIScrollableArea>(scene.Object("tankPanel", hangarObject)),
            "tankSelectSound", new AudioClip());

        var gold = Widgets.BankArea(scene, "gold", pages["Bank"], 100, 250, 600, 1500);
        var silver = Widgets.BankArea(scene, "silver", pages["Bank"], 10000, 25000, 60000);
        bank = scene.Add<Bank>(scene.Object("BankController"), "goldScrollArea", gold, "silverScrollArea", silver);

        vkButton = scene.Add<VkLogoutButton>(scene.Object("btnVkLogout", pages["MainMenu"]),
            "unknownAvatarSprite", scene.Add<tk2dSprite>(scene.Object("unknownAvatar", pages["MainMenu"], active: false)),
            "avatarTexture", scene.Add<tk2dSpriteFromTexture>(scene.Object("avatar", pages["MainMenu"], active: false)));

        var offerObject = scene.Object("SpecialOffer", gui);
        var sign = scene.Object("sprTankSalePercent", offerObject, active: false);
        offer = scene.Add<SpecialOffer>(offerObject, "wrapper", scene.Object("wrapper", offerObject, active: false),
            "lblSpecialOfferRemaining", scene.Label(offerObject, "lblSpecialOfferRemaining"),
            "lblFreeTankDetails", scene.Label(pages["FreeTankDetails"], "lblFreeTankDetails"),
            "freeBankLotGold", gold.lots[1].gameObject, "freeBankLotSilver", silver.lots[1].gameObject,
            "sprTankSalePercent", sign, "lblTankSalePercent", scene.Label(sign, "lblTankSalePercent"),
            "sprBlackFriday", scene.Object("sprBlackFriday", offerObject, active: false),
            "lblFreeCamo", scene.Label(offerObject, "lblFreeCamo"),
            "lblFreeCamoBankGold", scene.Label(pages["Bank"], "lblFreeCamoBankGold"),
            "lblFreeCamoBankSilver", scene.Label(pages["Bank"], "lblFreeCamoBankSilver"));
    }

    /// <summary>A blank grey PNG of that size, as the sign-in's side caches a user picture.</summary>
    public static byte[] BlankPng(int width, int height)
    {
        var png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        var header = new byte[13];
        BinaryPrimitives.WriteInt32BigEndian(header, width);
        BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
        header[8] = 8;
        Chunk(png, "IHDR", header);
        var pixels = new MemoryStream();
        using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            zlib.Write(new byte[(width + 1) * height]);
        Chunk(png, "IDAT", pixels.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    static void Chunk(Stream png, string type, byte[] data)
    {
        var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
        var number = new byte[4];
        BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
        png.Write(number);
        png.Write(body);
        uint crc = ~0u;
        foreach (var b in body)
        {
            crc ^= b;
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
        png.Write(number);
    }

    /// <summary>The sale badge of the vehicle's selector in the shop.</summary>
    public GameObject SaleBadge(int vehicle)
    {
        return hangar.TankSelectors[vehicle].toggle.transform.Find("sprTankSaleSign").gameObject;
    }
}
