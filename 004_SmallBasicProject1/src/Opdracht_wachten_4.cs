internal sealed class _SmallBasicProgram
{
	private static Microsoft.SmallBasic.Library.Primitive teller;

	internal static void _Main()
	{
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		teller = (Microsoft.SmallBasic.Library.Primitive)0;
		Microsoft.SmallBasic.Library.TextWindow.Write("Aan het laden");
		for (teller = (Microsoft.SmallBasic.Library.Primitive)1; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)(teller <= (Microsoft.SmallBasic.Library.Primitive)5)); teller = (Microsoft.SmallBasic.Library.Primitive)(teller + (Microsoft.SmallBasic.Library.Primitive)1))
		{
			Microsoft.SmallBasic.Library.TextWindow.Write(".");
			Microsoft.SmallBasic.Library.Program.Delay((Microsoft.SmallBasic.Library.Primitive)1000);
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)(teller == (Microsoft.SmallBasic.Library.Primitive)5)))
			{
				teller = (Microsoft.SmallBasic.Library.Primitive)0;
				Microsoft.SmallBasic.Library.TextWindow.Clear();
				Microsoft.SmallBasic.Library.TextWindow.Write("Aan het laden");
			}
		}
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
}
