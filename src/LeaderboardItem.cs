/// <summary>
/// Plain data record for one leaderboard entry: name, integer score and country.
/// </summary>
internal class LeaderboardItem
{
    public string Name { get; set; }
    public int Score { get; set; }
    public string Country { get; set; }
}
