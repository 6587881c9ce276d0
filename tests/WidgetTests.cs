/*
 * Checks the progress bars, bank scroll area, text row and parameter counter that Widgets builds
 * into the test's SceneBuilder. Each test builds its widgets and loads the scene. Where a size is
 * measured or a position settles after a frame, the test runs Engine.RunFrame before checking. The
 * base class picks Game.Other unless a test switches to ToonWars before building.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WidgetTests : SceneTest
{
    /// <summary>
    /// These are the keys for the static parameter counter; Damage is never registered.
    /// </summary>
    enum Parameter { Speed, Armor, Damage }

    [Fact]
    public void BarFillsTheInnerAreaScalesColoursAndHidesAtZero()
    {
        var bar = Widgets.Bar<ProgressBar>(scene);
        scene.Load();
        Engine.RunFrame();
        var filler = Part<tk2dSlicedSprite>(bar, "filler");
        // After the first frame the filler is hidden, so a fresh bar stands at zero.
        Assert.False(filler.gameObject.activeSelf);

        bar.Percentage = 0.5f;
        // Half of the 180-wide inner area is 90, and the filler sits at (110, 50).
        Assert.Equal(new Vector2(90, 20), filler.dimensions);
        Assert.Equal(new Vector3(110, 50), filler.transform.position);
        bar.Percentage = 1.5f;
        // 1.5 is clamped to 1.
        Assert.Equal(1, bar.Percentage);
        bar.Scale = 2;
        // The sizes checked are those of scale 2: the negative scale is ignored, and the full
        // filler is 2 * 180 = 360 wide.
        bar.Scale = -1;
        Assert.Equal(new Vector2(400, 40), Part<tk2dSlicedSprite>(bar, "bg").dimensions);
        Assert.Equal(new Vector2(360, 40), filler.dimensions);
        bar.BarColor = new Color(1, 0, 0);
        bar.BGColor = new Color(0, 0, 1);
        Assert.Equal(new Color(1, 0, 0), filler.color);
        Assert.Equal(new Color(0, 0, 1), Part<tk2dSlicedSprite>(bar, "bg").color);
        bar.Percentage = 0;
        // Percentage 0 hides the filler again.
        Assert.False(filler.gameObject.activeSelf);
    }

    [Fact]
    public void BarWithoutFillerDisablesItselfOutsideToonWars()
    {
        // Outside ToonWars, both a bar built without a filler and a cartoon bar turn inactive on
        // load.
        var bar = Widgets.Bar<ProgressBar>(scene, false);
        var cartoon = Widgets.CartoonBar(scene);
        scene.Load();
        Assert.False(bar.gameObject.activeSelf);
        Assert.False(cartoon.gameObject.activeSelf);
    }

    [Fact]
    public void TeamBarAddsTheFillerBordersAndItsEdgeSitsAtTheInnerFill()
    {
        var bar = Widgets.Bar<ProgressBarTeam>(scene);
        scene.Load();
        bar.Percentage = 0.25f;
        // The team filler adds its borders to the width: 180 * 0.25 + 0.2 * 20 = 45 + 4 = 49.
        Assert.Equal(new Vector2(180 * 0.25f + 0.2f * 20, 20), Part<tk2dSlicedSprite>(bar, "filler").dimensions);
        // The edge lies at 100 + 49 - 4.9 = 144.1, compared to three decimals, at a height of 70.
        Assert.Equal(100 + 49 - 4.9, bar.FillerEdge.x, 3);
        Assert.Equal(70, bar.FillerEdge.y);
    }

    [Fact]
    public void CartoonBarStretchesItsTiledSpriteInToonWars()
    {
        GameData.CurrentGame = Game.ToonWars;
        var bar = Widgets.CartoonBar(scene);
        scene.Load();
        var tiled = Part<tk2dTiledSprite>(bar, "tiled");
        bar.Percentage = 0.5f;
        Assert.True(bar.gameObject.activeSelf);
        // Half the tiled width gives 150 by 30, and the edge sits at its end, (150, 30).
        Assert.Equal(new Vector2(150, 30), tiled.dimensions);
        Assert.Equal(new Vector3(150, 30), bar.FillerEdge);
        bar.Percentage = 0;
        Assert.False(tiled.gameObject.activeSelf);
    }

    [Fact]
    public void BankAreaShiftsLaterLotsAndMeasuresItsContentAfterTheFrame()
    {
        var area = Widgets.BankArea(scene, "gold", null, 1, 2, 3, 4);
        scene.Load();
        // ContentLength stays 0 until a frame has run.
        Assert.Equal(0, area.scrollArea.ContentLength);
        Engine.RunFrame();
        // The four lots lie LotOffset apart, so the last one starts at 3 * LotOffset and is 200
        // wide.
        Assert.Equal(3 * Bank.LotOffset + 200, area.scrollArea.ContentLength);

        area.SetActiveBankLot(1, false);
        // Hiding lot 1 twice acts like hiding it once: the later lots move back by one LotOffset.
        area.SetActiveBankLot(1, false);
        Assert.False(area.lots[1].gameObject.activeSelf);
        Assert.Equal(new float[] { 0, Bank.LotOffset, Bank.LotOffset, 2 * Bank.LotOffset }, area.lots.Select(l => l.transform.localPosition.x));
        // The area is turned off and on before the frame whose measure is checked, and one lot
        // fewer gives 2 * LotOffset + 200.
        area.gameObject.SetActive(false);
        area.gameObject.SetActive(true);
        Engine.RunFrame();
        Assert.Equal(2 * Bank.LotOffset + 200, area.scrollArea.ContentLength);

        area.ShowBankLot(1);
        // Repeated ShowBankLot calls and SetActiveBankLot(1, true) put all four lots back at their
        // spacing.
        area.ShowBankLot(1);
        area.SetActiveBankLot(1, true);
        Assert.True(area.lots[1].gameObject.activeSelf);
        Assert.Equal(new float[] { 0, Bank.LotOffset, 2 * Bank.LotOffset, 3 * Bank.LotOffset }, area.lots.Select(l => l.transform.localPosition.x));
    }

    /// <summary>
    /// The right anchor is 150 - 110 = 40, the center -55 is half of -110, and the left is -150.
    /// </summary>
    [Theory]
    [InlineData(TextAligner.AnchorList.left, -150)]
    [InlineData(TextAligner.AnchorList.center, -55)]
    [InlineData(TextAligner.AnchorList.right, 150 - 110)]
    public void TextRowStandsInOneRowAtItsAnchorAfterTheFrame(TextAligner.AnchorList anchor, float x)
    {
        var row = Widgets.TextRow(scene, anchor);
        scene.Load();
        // Before the first frame the row keeps its built x of 5; the frame moves it to its anchor
        // at y 7 and lays out its items at 2 and 47.
        Assert.Equal(5, row.transform.localPosition.x);
        Engine.RunFrame();
        Assert.Equal(new Vector3(x, 7), row.transform.localPosition);
        Assert.Equal(new float[] { 2, 47 }, row.items.Select(i => i.gObject.transform.localPosition.x));

        row.ResizeButton();
        // ResizeButton widens both buttons to 115 and ResetButtonSize returns them to 50, with a
        // height of 20 both times.
        Assert.Equal(new Vector2(115, 20), row.btnUp.dimensions);
        Assert.Equal(new Vector2(115, 20), row.btnDown.dimensions);
        row.ResetButtonSize();
        Assert.Equal(new Vector2(50, 20), row.btnUp.dimensions);
        Assert.Equal(new Vector2(50, 20), row.btnDown.dimensions);
    }

    [Fact]
    public void ParameterCounterKeepsTheLargestValueUnlessIgnored()
    {
        VehicleParametersCounter<int>.Register(Parameter.Speed, 40);
        VehicleParametersCounter<int>.Register(Parameter.Speed, 55);
        VehicleParametersCounter<int>.Register(Parameter.Speed, 30);
        // Of 40, 55 and 30, the largest, 55, is kept.
        Assert.Equal(55, VehicleParametersCounter<int>.GetValue(Parameter.Speed));

        VehicleParametersCounter<int>.IgnoreRegisration(Parameter.Armor);
        VehicleParametersCounter<int>.Register(Parameter.Armor, 70);
        // A registration on an ignored key is dropped, and the key reads 0 instead of throwing.
        Assert.Equal(0, VehicleParametersCounter<int>.GetValue(Parameter.Armor));
        // Passing false ends the ignoring, so 70 is kept afterwards.
        VehicleParametersCounter<int>.IgnoreRegisration(Parameter.Armor, false);
        VehicleParametersCounter<int>.Register(Parameter.Armor, 70);
        Assert.Equal(70, VehicleParametersCounter<int>.GetValue(Parameter.Armor));

        // A key that was never registered or ignored throws KeyNotFoundException. The counter is
        // static, so its values stay for later tests in the run.
        Assert.Throws<KeyNotFoundException>(() => VehicleParametersCounter<int>.GetValue(Parameter.Damage));
    }
}
