/// <summary>
/// Clan screen page identifiers; values skip 3, so Contribution is 4.
/// </summary>
enum ClanPage 
{
    Info = 0,
    Search = 1,
    Statistics = 2,
    Contribution = 4
}
