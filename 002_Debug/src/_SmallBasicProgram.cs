/// <summary>
/// Draws a 13 by 13 grid of black dots 25 pixels apart and lets the user join dots with lines by
/// dragging the mouse. A mouse press snaps and stores the start point and bumps the press count;
/// the matching release snaps the end point, draws the line, and then scans the stored segments. If
/// the same segment was stored before, in either direction, it is erased and its slot is cleared;
/// otherwise it is appended. All state lives in shared static fields, so each release relies on the
/// press before it having set the start point.
/// </summary>
internal sealed class _SmallBasicProgram
{
	private static global::Microsoft.SmallBasic.Library.Primitive xpos;

	private static global::Microsoft.SmallBasic.Library.Primitive xpos2;

	/// <summary>
	/// Counts mouse presses; the history scan in onmouseup runs from 1 up to this value.
	/// </summary>
	private static global::Microsoft.SmallBasic.Library.Primitive his;

	private static global::Microsoft.SmallBasic.Library.Primitive x;

	private static global::Microsoft.SmallBasic.Library.Primitive y;

	private static global::Microsoft.SmallBasic.Library.Primitive ypos;

	private static global::Microsoft.SmallBasic.Library.Primitive ypos2;

	private static global::Microsoft.SmallBasic.Library.Primitive updatehis;

	private static global::Microsoft.SmallBasic.Library.Primitive counter;

	/// <summary>
	/// Four parallel arrays keyed by the same index, each slot holding one segment's start and end
	/// coordinates.
	/// </summary>
	private static global::Microsoft.SmallBasic.Library.Primitive xposhis;

	private static global::Microsoft.SmallBasic.Library.Primitive yposhis;

	private static global::Microsoft.SmallBasic.Library.Primitive xpos2his;

	private static global::Microsoft.SmallBasic.Library.Primitive ypos2his;

	internal static void _Main()
	{
		global::Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		// Both handlers are wired up before the grid is drawn, so they read and write the same
		// static fields as the main program.
		global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseDown += new global::Microsoft.SmallBasic.Library.SmallBasicCallback(onmousedown);
		global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseUp += new global::Microsoft.SmallBasic.Library.SmallBasicCallback(onmouseup);
		his = 0.0;
		global::Microsoft.SmallBasic.Library.GraphicsWindow.Height = 325.0;
		global::Microsoft.SmallBasic.Library.GraphicsWindow.Width = 325.0;
		x = 1.0;
		// x and y run from 1 to 13, so dots fall at 25 through 325 pixels; the outer row and
		// column lie on the window edge at 325.
		while (true)
		{
			if (!(x <= 13.0))
			{
				break;
			}
			y = 1.0;
			while (true)
			{
				if (!(y <= 13.0))
				{
					break;
				}
				global::Microsoft.SmallBasic.Library.GraphicsWindow.SetPixel(x * 25.0, y * 25.0, "black");
				y += 1.0;
			}
			x += 1.0;
		}
		global::Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		global::Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}

	internal static void onmousedown()
	{
		his += 1.0;
		xpos = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseX;
		ypos = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseY;
		// Divide, round and multiply snaps to the nearest grid point, for example a MouseX of 137
		// gives 5.48, rounds to 5, and becomes 125.
		xpos /= 25.0;
		xpos = global::Microsoft.SmallBasic.Library.Math.Round(xpos);
		xpos *= 25.0;
		ypos /= 25.0;
		ypos = global::Microsoft.SmallBasic.Library.Math.Round(ypos);
		ypos *= 25.0;
	}

	internal static void onmouseup()
	{
		xpos2 = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseX;
		ypos2 = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseY;
		xpos2 /= 25.0;
		xpos2 = global::Microsoft.SmallBasic.Library.Math.Round(xpos2);
		xpos2 *= 25.0;
		ypos2 /= 25.0;
		ypos2 = global::Microsoft.SmallBasic.Library.Math.Round(ypos2);
		ypos2 *= 25.0;
		global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = "black";
		global::Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 2.0;
		// The line is drawn before the history check, so a repeated segment is first drawn in
		// black and then erased below.
		global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(xpos, ypos, xpos2, ypos2);
		updatehis = 1.0;
		counter = 1.0;
		// After this loop ends, counter equals his plus one, which is the slot a new segment is
		// written to.
		while (true)
		{
			if (!(counter <= his))
			{
				break;
			}
			// A stored segment matches if its endpoints equal the new ones in the same order or in
			// swapped order.
			if (global::Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(global::Microsoft.SmallBasic.Library.Primitive.op_Or(global::Microsoft.SmallBasic.Library.Primitive.op_And(global::Microsoft.SmallBasic.Library.Primitive.op_And(global::Microsoft.SmallBasic.Library.Primitive.op_And(global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(xposhis, counter) == xpos, global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(yposhis, counter) == ypos), global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(xpos2his, counter) == xpos2), global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ypos2his, counter) == ypos2), global::Microsoft.SmallBasic.Library.Primitive.op_And(global::Microsoft.SmallBasic.Library.Primitive.op_And(global::Microsoft.SmallBasic.Library.Primitive.op_And(global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(xposhis, counter) == xpos2, global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(yposhis, counter) == ypos2), global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(xpos2his, counter) == xpos), global::Microsoft.SmallBasic.Library.Primitive.GetArrayValue(ypos2his, counter) == ypos))))
			{
				// A wider white line covers the black line and its 2 pixel width.
				global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = "white";
				global::Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 5.0;
				global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(xpos, ypos, xpos2, ypos2);
				// The whole dot grid is redrawn because the white line also covers the dots along
				// the segment; this reuses the shared x and y fields.
				x = 1.0;
				while (true)
				{
					if (!(x <= 13.0))
					{
						break;
					}
					y = 1.0;
					while (true)
					{
						if (!(y <= 13.0))
						{
							break;
						}
						global::Microsoft.SmallBasic.Library.GraphicsWindow.SetPixel(x * 25.0, y * 25.0, "black");
						y += 1.0;
					}
					x += 1.0;
				}
				// Zeroing the slot means that segment is stored no more, so drawing it again later
				// records it anew.
				xposhis = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(0.0, xposhis, counter);
				yposhis = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(0.0, yposhis, counter);
				xpos2his = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(0.0, xpos2his, counter);
				ypos2his = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(0.0, ypos2his, counter);
				// Prevents the erased segment from being recorded again below.
				updatehis = 0.0;
			}
			counter += 1.0;
		}
		if (updatehis == 1.0)
		{
			xposhis = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(xpos, xposhis, counter);
			yposhis = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(ypos, yposhis, counter);
			xpos2his = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(xpos2, xpos2his, counter);
			ypos2his = global::Microsoft.SmallBasic.Library.Primitive.SetArrayValue(ypos2, ypos2his, counter);
		}
	}
}
