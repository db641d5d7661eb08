/// <summary>
/// Adds nothing to UIScrollBar; it only gives the scroll bar its own component type.
/// </summary>
public class UIObjectIndexScroll : UIScrollBar
{
}
