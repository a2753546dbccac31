// Stand-in for the engine's UI and scene namespaces: only what the scripts use.
namespace UnityEngine.UI { public class Text : Component { public string text; } }
namespace UnityEngine.SceneManagement { public class SceneManager { } }
