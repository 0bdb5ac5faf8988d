/*
 * Three tab border styles with explicit values 0 to 2.
 */
namespace unvell.UIControls
{
	public enum TabBorderStyle
	{
		RectShadow = 0,
		SplitRouned = 1,
		NoBorder = 2,
	}
}
