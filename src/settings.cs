/// <summary>
/// The game's tuning values.
/// </summary>
public static class settings
{
    // Coins that open a locked star skin.
    public static int staredSkinCost = 300;
    // Seconds between two free-coin rewards.
    public static float FreeCoinGiveTime = 600f;
    // Losses of the same level after which the shield is offered at its start.
    public static int loseTimesAskShield = 2;
    public static int skipLevelInEvery = 3;
}
