// Part of the Unity stand-in: namespaces that the scripts only name in their using lines.
namespace UnityEngine.UI { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Advertisements { }
