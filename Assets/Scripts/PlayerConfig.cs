/// <summary>
/// Player settings; only the type of Common.config.
/// </summary>
public class PlayerConfig
{
}
