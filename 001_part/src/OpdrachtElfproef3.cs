/*
 * Builds a window with an input box, a button and an output box, then on each click tests whether
 * the nine typed characters pass a weighted check: the digit at position i is multiplied by 10
 * minus i, and the total must divide evenly by 11. The click handler shares the static fields, so
 * _Main must create the text boxes first.
 */
using Microsoft.SmallBasic.Library;

internal sealed class _SmallBasicProgram
{
    private static Primitive som;
    private static Primitive invoer;
    private static Primitive knop;
    private static Primitive uitvoer;
    private static Primitive rekeningnummer;
    private static Primitive teller;
    private static Primitive rest;

    internal static void _Main()
    {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        GraphicsWindow.Width = 400;
        GraphicsWindow.Height = 150;
        som = 0;
        invoer = Controls.AddTextBox(10, 10);
        knop = Controls.AddButton("Controleer!", 10, 50);
        uitvoer = Controls.AddTextBox(10, 100);
        Controls.ButtonClicked += onbuttonclicked;
        TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }

    internal static void onbuttonclicked()
    {
        rekeningnummer = Controls.GetTextBoxText(invoer);
        if ((Text.GetLength(rekeningnummer) != 9)) {
            Controls.SetTextBoxText(uitvoer, "DIT ZIJN GEEN NEGEN CIJFERS");
        }
        else {
            // som is static and keeps its value between clicks, so it is cleared before each new
            // sum.
            som = 0;
            teller = 1;
            while ((teller <= 9)) {
                // Weights run 9 down to 1, so for 123456789 the sum is 9+16+21+24+25+24+21+16+9 =
                // 165, which is 15 × 11 and gives "JUIST".
                som += (Text.GetSubText(rekeningnummer, teller, 1) * (10 - teller));
                teller += 1;
            }
            rest = Math.Remainder(som, 11);
            if ((rest == 0)) {
                Controls.SetTextBoxText(uitvoer, "JUIST");
            }
            else {
                Controls.SetTextBoxText(uitvoer, "ONJUIST");
            }
        }
    }
}
