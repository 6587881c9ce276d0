/*
 * Clan visual state bit flags; None is 1, Self is 2, together 3.
 */
using UnityEngine;

[System.Flags]
public enum ClanVisualState 
{
    None = 1,
    Self = 2
}
