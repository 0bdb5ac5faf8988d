/*
 * Tab strip placement at top or bottom, numbered 0 and 1.
 */
namespace unvell.UIControls
{
	public enum TabControlPosition
	{
		Top,
		Bottom
	}
}
