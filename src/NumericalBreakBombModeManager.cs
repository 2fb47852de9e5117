/// <summary>Goals of a bomb-defusing level.</summary>
public static class NumericalBreakBombModeManager
{
    public static int getNeedBreakBombCount(int level)
    {
        // Integer division gives 1 bomb for levels 0 to 4 and 2 from level 5; level 12 gives 3.
        return 1 + level / 5;
    }

    public static int getGangstersCount(int level)
    {
        // Level 7 gives 3 + 7/2 = 6 gangsters.
        return 3 + level / 2;
    }
}
