// A stand-in for the PathologicalGames library, not the real library: src/ only
// imports the namespace and uses nothing from it, and a namespace needs a type for `using` to compile.
namespace PathologicalGames
{
	internal static class Placeholder { }
}
