// Stand-in for the PlayMaker visual-scripting kit: only its namespaces, which some scripts name in a using directive.
namespace HutongGames.PlayMaker
{
}

namespace HutongGames.PlayMaker.Actions
{
}
