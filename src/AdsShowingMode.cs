/*
 * Ad display points as bit flags; Everywhere is 1|2|4, all three combined.
 */
using System;

[Flags]
public enum AdsShowingMode
{
    Nowhere = 0,
    BeforeBattle = 1,
    AfterBattle = 2,
    OnQuit = 4,
    Everywhere = 7
}
