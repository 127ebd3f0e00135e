namespace AssemblyCSharp
{
	/// <summary>
	/// Holds the AssemblyCSharp namespace that several files name in a using line.
	/// </summary>
	internal class AssemblyCSharpNamespace
	{
	}
}
