// Stand-in for namespaces that the scripts only import: UnityEngine.Audio, UnityEngine.SceneManagement, InControl (each holds one empty internal type, so that it exists for the scripts' using lines).
namespace UnityEngine.Audio { internal static class Namespace { } }
namespace UnityEngine.SceneManagement { internal static class Namespace { } }
namespace InControl { internal static class Namespace { } }
