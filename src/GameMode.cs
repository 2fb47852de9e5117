/// <summary>
/// The modes a match can be; ModeManager.curMode starts at SniperMode.
/// </summary>
public enum GameMode
{
    SniperMode, CompetitiveMode, ZombieMode, KnifeMode, EliteMode, HostageRescue, BreakBomb
}
