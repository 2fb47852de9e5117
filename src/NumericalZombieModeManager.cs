public static class NumericalZombieModeManager
{
    /// <summary>Coins to raise the defence to the given level.</summary>
    public static int needCoinsUpgrade(int level)
    {
        return 200 * level;
    }
}
