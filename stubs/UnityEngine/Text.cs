// Stand-in for the engine's UI Text: keeps the text set.
namespace UnityEngine.UI;

public class Text : Component { public string text; }
