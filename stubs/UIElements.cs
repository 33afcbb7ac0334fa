// Stand-in for Unity's UI Toolkit.
namespace UnityEngine.UIElements;

public class StyleSheet { }
