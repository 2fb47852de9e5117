/// <summary>What a map scene shares.</summary>
public static class GamePlayR
{
    public static GameSoundResPlayR gameSoundResPlay;
}
