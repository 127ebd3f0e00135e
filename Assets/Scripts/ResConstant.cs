/// <summary>
/// String ids for four resource kinds: coin, food, gold and space.
/// </summary>
public class ResConstant
{
    public const string COIN = "1";
    public const string FOOD = "2";
    public const string GOLD = "3";
    public const string SPACE = "4";

    public ResConstant()
    {
    }
}
