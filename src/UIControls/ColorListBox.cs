/*
 * Color pick targets numbered 0 to 4, and list box items exposing their own text and background
 * colors.
 */
using System.Drawing;

namespace unvell.UIControls
{
	public enum ColorPickMode
	{
		Background = 0,
		Outline = 1,
		Font = 2,
		FontBackground = 3,
		None = 4,
	}

	public interface IColoredListBoxItem
	{
		Color TextColor { get; }
		Color BackColor { get; }
	}
}
