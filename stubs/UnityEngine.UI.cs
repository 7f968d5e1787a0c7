// Stand-in for Unity's UI text, which is not rebuilt.
namespace UnityEngine.UI;

public class Text : Behaviour { public string text; }
