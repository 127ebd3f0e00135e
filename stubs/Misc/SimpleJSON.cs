// Stand-in for the SimpleJSON library: the game only has a `using SimpleJSON;` line (FormationChangePanel)
// and calls nothing in it; a namespace exists only through a type, hence this empty placeholder.
namespace SimpleJSON
{
    internal static class Placeholder { }
}
