using UnityEngine;
using static Widgets;

/// <summary>The prefabs the scenes refer to, and the parts both scenes have.</summary>
public static class Prefabs
{
    static GameObject game;
    static GameObject gangster;

    /// <summary>The Game object LoadGame spawns: the saved state, music and sounds.</summary>
    public static GameObject Game
    {
        get
        {
            if (game == null)
            {
                game = EngineLoop.NewPrefab("Game");
                game.tag = "GamePlay";
                GameObject decoy = EngineLoop.NewPrefab("Decoy");
                decoy.AddComponent<Rigidbody>();
                decoy.AddComponent<Egg>();
                game.AddComponent<GameManagerR>().decoyPref = decoy;
                game.AddComponent<AudioManager>();
                game.AddComponent<GameSoundResR>();
            }
            return game;
        }
    }

    /// <summary>A gangster: its animations and a head to aim at.</summary>
    public static GameObject Gangster
    {
        get
        {
            if (gangster == null)
            {
                gangster = EngineLoop.NewPrefab("Gangster");
                gangster.AddComponent<Animation>();
                gangster.AddComponent<GangsterQ>();
                gangster.AddComponent<GangsterQAnim>();
                Add<GangsterHead>(gangster.transform, "Head").transform.localPosition = new Vector3(0, 1.7f, 0);
            }
            return gangster;
        }
    }

    public static void Message(Transform ui)
    {
        ShowMessage message = Add<ShowMessage>(ui, "MessageUI");
        message.msgObj = Node(message.transform, "Message");
        message.msgLabel = Label(message.msgObj.transform, "Text");
    }
}
