/*
 * Draws an 8 by 8 chessboard: nested loops walk column x and row y from 1 to 8, outline each
 * 80-pixel square at x*80, y*80 and fill it black when x and y differ in parity, so the board
 * spans pixels 80 to 720.
 */
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;

internal sealed class _SmallBasicProgram
{
    static Primitive x;
    
    static Primitive y;
    
    static Primitive restx;
    
    static Primitive resty;
    
    internal static void _Main()
    {
        SmallBasicApplication.BeginProgram();
        // The brush color sets the fill for FillRectangle.
        GraphicsWindow.BrushColor = "black";
        GraphicsWindow.Width = 1000;
        GraphicsWindow.Height = 1000;
        GraphicsWindow.Title = "Schaakbord";
        x = 1;
        while ((x <= 8))
        {
            y = 1;
            while ((y <= 8))
            {
                restx = Math.Remainder(x, 2);
                resty = Math.Remainder(y, 2);
                GraphicsWindow.DrawRectangle((x * 80), (y * 80), 80, 80);
                // For example, x=2, y=1 is filled, while x=1, y=1 is left as an outline.
                if ((restx == 0))
                {
                    if ((resty == 1))
                    {
                        GraphicsWindow.FillRectangle((x * 80), (y * 80), 80, 80);
                    }
                }
                else if ((resty == 0))
                {
                    GraphicsWindow.FillRectangle((x * 80), (y * 80), 80, 80);
                }
                y = (y + 1);
            }
            x = (x + 1);
        }
        TextWindow.PauseIfVisible();
        SmallBasicApplication.EndProgram();
    }
}
