/// <summary>
/// 朝向
/// </summary>
class FormationForward
{
	/// <summary>
	/// Lowercase strings, compared as written.
	/// </summary>
	public const string LEFT = "left";
	public const string RIGHT = "right";
}
