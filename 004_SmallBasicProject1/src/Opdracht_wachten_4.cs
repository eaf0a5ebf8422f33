/// <summary>
/// Shows an endless loading animation in the text window: the prompt, then one dot per second, with
/// the window cleared and the prompt rewritten after every fifth dot.
/// </summary>
internal sealed class _SmallBasicProgram
{
	private static Microsoft.SmallBasic.Library.Primitive teller;

	internal static void _Main()
	{
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		teller = 0;
		Microsoft.SmallBasic.Library.TextWindow.Write("Aan het laden");
		for (teller = 1; teller <= 5; teller = teller + 1)
		{
			Microsoft.SmallBasic.Library.TextWindow.Write(".");
			Microsoft.SmallBasic.Library.Program.Delay(1000);
			if (teller == 5)
			{
				// Setting teller to 0 lets the loop's increment bring it back to 1, so the loop
				// condition stays true and the cycle repeats without end.
				teller = 0;
				Microsoft.SmallBasic.Library.TextWindow.Clear();
				Microsoft.SmallBasic.Library.TextWindow.Write("Aan het laden");
			}
		}
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
}
