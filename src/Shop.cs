public static class Shop
{
    /// <summary>
    /// Takes count x price coins and returns count. With too few coins it takes nothing and
    /// returns 0, telling the player when bShowMsg is set.
    /// </summary>
    public static int Buy(int count, int price, bool bShowMsg = true)
    {
        PlayerR player = PlayerRManager.player;
        if (player.coins < count * price)
        {
            if (bShowMsg)
                ShowMessage.msg.showMsg(GameStringR.noCoins);
            return 0;
        }
        player.setCoins(player.coins - count * price);
        return count;
    }
}
