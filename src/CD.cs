/// <summary>
/// The coin and diamond balance; updateCoin and updateDia add to it.
/// </summary>
public class CD
{
    int coin;
    int diamond;

    public CD(PlayerData playerData) : this(playerData.Coin, playerData.Diamond)
    {
    }

    public CD(int coin, int diamond)
    {
        this.coin = coin;
        this.diamond = diamond;
    }

    public int Coin
    {
        get { return coin; }
        set { coin = value; }
    }

    public int Diamond
    {
        get { return diamond; }
        set { diamond = value; }
    }

    public void updateCoin(int amount)
    {
        coin += amount;
    }

    public void updateDia(int amount)
    {
        diamond += amount;
    }
}
