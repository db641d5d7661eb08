public class UIObjectIndexScroll : UIScrollBar
{
}
