using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The widgets of the scene: bars, a bank area, a text row.
/// </summary>
public static class Widgets
{
    /// <summary>A bar over a 200x20 background whose side borders are 0.05 each.</summary>
    public static T Bar<T>(SceneBuilder scene, bool withFiller = true) where T : ProgressBar, new()
    {
        var bar = scene.Object(typeof(T).Name);
        bar.transform.position = new Vector3(100, 50);
        var bg = scene.Sprite(bar, "bg", 200, 0.05f);
        var filler = withFiller ? scene.Sprite(bar, "filler", 20, 0.1f) : null;
        return scene.Add<T>(bar, "bgSprite", bg, "fillerSprite", filler);
    }

    public static ProgressBarCartoon CartoonBar(SceneBuilder scene)
    {
        var bar = scene.Object("ProgressBarCartoon");
        var tiled = scene.Add<tk2dTiledSprite>(scene.Object("tiled", bar));
        tiled.dimensions = new Vector2(300, 30);
        return scene.Add<ProgressBarCartoon>(bar, "fillerTiledSprite", tiled);
    }

    /// <summary>An area of lots 200 wide, Bank.LotOffset apart, each with its amount label.</summary>
    public static BankScrollableArea BankArea(SceneBuilder scene, string name, GameObject parent, params int[] amounts)
    {
        var area = scene.Object(name, parent);
        var content = scene.Object("content", area);
        var lots = new List<BankLot>();
        for (int i = 0; i < amounts.Length; i++)
        {
            var lot = scene.Object("lot" + i, content, i * Bank.LotOffset, 200);
            lots.Add(scene.Add<BankLot>(lot, "amount", amounts[i], "lblAmount", scene.Label(lot, "lblAmount")));
        }
        var scroll = scene.Add<tk2dUIScrollableArea>(area, "contentContainer", content);
        return scene.Add<BankScrollableArea>(area, "ContentWrapper", content, "scrollArea", scroll, "lots", lots);
    }

    /// <summary>A row of two texts, 40 and 60 wide, each padded 2 left and 3 right, on a 300 wide panel.</summary>
    public static TextAligner TextRow(SceneBuilder scene, TextAligner.AnchorList anchor)
    {
        var row = scene.Object("row");
        row.transform.localPosition = new Vector3(5, 7);
        var items = new List<Item>();
        foreach (var width in new float[] { 40, 60 })
            items.Add(new Item { gObject = scene.Object("text", row, 0, width), paddingLeft = 2, paddingRight = 3 });
        return scene.Add<TextAligner>(row, "selectedAnchor", anchor, "relativeToObject", scene.Object("panel", null, 0, 300), "items", items,
            "btnUp", scene.Sprite(row, "btnUp", 50), "btnDown", scene.Sprite(row, "btnDown", 50));
    }
}
