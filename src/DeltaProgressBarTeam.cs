/*
 * Repaints a two-value bar: the main bar fills to the primary value, and a coloured delta sprite
 * spans from its fill edge toward the secondary value. The value label shows the secondary value,
 * and the delta label shows the arrowed difference. Geometry comes from the main bar's FillerEdge
 * and AreaToFill, so the main bar must already be initialised.
 */
using System;
using UnityEngine;

public class DeltaProgressBarTeam : DeltaProgressBar
{
    public const float MIN_DELTA_SPRITE_LENGTH = 10;

    public override void Repaint()
    {
        // Clamping keeps bar and sprite geometry within 0..max; the labels still use the raw
        // values.
        var clampedPrimaryValue = Mathf.Clamp(primaryValue, 0, max);
        var clampedSecondaryValue = Mathf.Clamp(secondaryValue, 0, max);

        // Values equal within float tolerance hide the delta label and both sprites, but the value
        // label is still refreshed before returning.
        realDelta = !Mathf.Approximately(primaryValue, secondaryValue);
        deltaLabel.gameObject.SetActive(realDelta);
        if (!realDelta)
        {
            deltaSpriteNeg.gameObject.SetActive(false);
            deltaSpritePos.gameObject.SetActive(false);
        }

        mainBar.Percentage = clampedPrimaryValue / max;


        var val = clampedSecondaryValue - clampedPrimaryValue;
        valueLabel.text = string.Format("{0}{1}", Math.Round(secondaryValue, decimalDigits), valueSuffix);

        if (!realDelta)
        {
            return;
        }

        // A zero or positive difference picks the positive sprite and hides the other one.
        var deltaSprite = val >= 0f ? deltaSpritePos : deltaSpriteNeg;
        var deltaSpriteToDisable = val >= 0f ? deltaSpriteNeg : deltaSpritePos;

        deltaSpriteToDisable.gameObject.SetActive(false);
        deltaSprite.gameObject.SetActive(true);
        deltaSprite.transform.position = new Vector3(mainBar.FillerEdge.x + 1, deltaSprite.transform.position.y,
            deltaSprite.transform.position.z);

        // Example: val 20, max 100, fill area 200 gives deltaWidth 40; a delta of 1 would give 2,
        // then be widened to at least the sprite width or 10.
        var deltaWidth = val / max * mainBar.AreaToFill.x;
        var deltaSpriteMinLength = Mathf.Max(deltaSprite.CurrentSprite.GetBounds().size.x, MIN_DELTA_SPRITE_LENGTH);
        var newWidth = Mathf.Clamp(Mathf.Abs(deltaWidth), deltaSpriteMinLength, mainBar.AreaToFill.x);
        // For a widened positive delta, the sprite shifts left by the extra width so its end stays
        // at the secondary position. For example, deltaWidth 2 and newWidth 10 shift it 8 left.
        // Negative deltas keep the edge + 1 position.
        var addToPosition = newWidth - deltaWidth;
        deltaSprite.dimensions = new Vector2(newWidth, mainBar.GetBgAreaWithoutBorders().y);
        if (val > 0)
        {
            deltaSprite.transform.position = new Vector3(mainBar.FillerEdge.x - addToPosition,
                deltaSprite.transform.position.y, deltaSprite.transform.position.z);
        }


        // The difference is recomputed from unclamped values so the label reports the true gap
        // even outside 0..max.
        val = secondaryValue - primaryValue;
        // The arrow comes first, then the magnitude with at most one decimal.
        deltaLabel.text = string.Format("{1}  {0:0.#}", Math.Round(Mathf.Abs(val), decimalDigits),
            Char.ConvertFromUtf32(val > 0f ? ARROW_UP_CODE : ARROW_DOWN_CODE));
        deltaLabel.color = val > 0f ? positiveColor : negativeColor;
    }
}
