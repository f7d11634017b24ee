// Stand-in for the Unity engine's namespaces that the scripts only name in a using directive (not the real engine).
namespace UnityEngine.UI
{
}

namespace UnityEngine.Assertions
{
}

namespace UnityEngine.Rendering.PostProcessing
{
}
