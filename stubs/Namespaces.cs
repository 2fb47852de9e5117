// Stand-ins for libraries that PauseUI and OverUI import and use nothing of (not this project's
// code): a pooling library, a touch-controls kit, an analytics tracker and the engine's UI module.
namespace PathologicalGames { }
namespace ControlFreak2 { }
namespace GATracking { }
namespace UnityEngine.UI { }
