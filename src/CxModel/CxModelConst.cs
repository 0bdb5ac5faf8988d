/*
 * Three horizontal and three vertical alignment choices, each numbered 0 to 2 by default.
 */
namespace CxModel
{
    public enum HorizontalPosition
    {
        LeftAlign,
        CenterAlign,
        RightAlign
    }

    public enum VerticalPosition
    {
        TopAlign,
        MiddleAlign,
        BottonSAlign,
    }
}
