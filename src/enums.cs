/// <summary>
/// Avatar and flag display choices, stored as values 0 through 3.
/// </summary>
public enum AvatarOption
{
    showEverything=0,
    showOnlyFlags = 1,
    showNothing = 2,
    showOnlyAvatars=3
}

public enum CheatType
{
    None = 0,
    Speedup,
    ObscuredValueChange
}
