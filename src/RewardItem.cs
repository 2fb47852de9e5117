/// <summary>What an ad reward is for, as the buttons name it.</summary>
public enum RewardItem
{
    Default, Defense, Grenade, Medical, RewardX10Coins
}
