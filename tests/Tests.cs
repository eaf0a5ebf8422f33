/*
 * Runs four Small Basic programs, loaded from their own assemblies, against the stub runtime and
 * checks what each one shows or prints. Each program's entry point runs on a background STA
 * thread. The window checks wait for the program's form, run on that form's thread, and then close
 * the form and join the thread. Check counts passes and failures and prints each failure, and the
 * exit code is 1 when any check failed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

static class Tests
{
    /// <summary>
    /// Captured at startup so results still reach the real console after the last check redirects
    /// Console.Out to a StringWriter.
    /// </summary>
    static readonly TextWriter output = Console.Out;
    static readonly int black = Color.Black.ToArgb(), white = Color.White.ToArgb();
    static int passed, failed;

    static void Main()
    {
        Check("Elfproef", () => WithWindow("001_part", form =>
        {
            Expect("DIT ZIJN GEEN NEGEN CIJFERS", Elfproef(form, "12345678"));
            Expect("JUIST", Elfproef(form, "123456789"));
            Expect("ONJUIST", Elfproef(form, "123456780"));
        }));
        Check("dot grid lines", () => WithWindow("002_Debug", form =>
        {
            Drag(form, new Point(48, 52), new Point(101, 49));
            Expect(black, Pixel(form, 62, 50));
            Drag(form, new Point(99, 51), new Point(52, 48));
            Expect(white, Pixel(form, 62, 50));
            Expect(black, Pixel(form, 50, 50));
            Expect(black, Pixel(form, 75, 50));
        }));
        Check("Schaakbord", () => WithWindow("003_C", form =>
        {
            Expect("Schaakbord", form.Text);
            Expect(white, Pixel(form, 120, 120));
            Expect(black, Pixel(form, 200, 120));
        }));
        Check("Aan het laden", () =>
        {
            var console = new StringWriter();
            Console.SetOut(console);
            Start("004_SmallBasicProject1");
            Thread.Sleep(6500);
            Expect(true, console.ToString().Contains("Aan het laden.....Aan het laden"));
        });
        output.WriteLine($"{passed} passed, {failed} failed");
        Environment.Exit(failed == 0 ? 0 : 1);
    }

    static string Elfproef(Form form, string number)
    {
        form.Controls[0].Text = number;
        ((Button)form.Controls[1]).PerformClick();
        return form.Controls[2].Text;
    }

    static void Drag(Form form, Point from, Point to)
    {
        Mouse(form, "OnMouseDown", from);
        Mouse(form, "OnMouseUp", to);
    }

    /// <summary>
    /// OnMouseDown and OnMouseUp are protected members of Control, so reflection calls them to
    /// raise the form's mouse events with a single left-button click.
    /// </summary>
    static void Mouse(Form form, string method, Point at) =>
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });

    static int Pixel(Form form, int x, int y) => ((Bitmap)form.BackgroundImage).GetPixel(x, y).ToArgb();

    static Thread Start(string program)
    {
        // Background, so a program still running at the end cannot keep the test process alive;
        // STA, because the program creates Windows Forms controls.
        var thread = new Thread(() => Assembly.Load(program).EntryPoint.Invoke(null, null)) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        return thread;
    }

    static void WithWindow(string program, Action<Form> test)
    {
        var thread = Start(program);
        Form form = null;
        // Polls for up to about ten seconds, 100 tries of 100 ms; if no form appears, form stays
        // null and the Invoke below throws, which Check counts as a failure.
        for (int i = 0; i < 100 && form == null; i++)
        {
            Thread.Sleep(100);
            form = Application.OpenForms.Cast<Form>().FirstOrDefault();
        }
        try
        {
            form.Invoke(new Action(() => test(form)));
        }
        finally
        {
            // Closing ends Application.Run on the program's thread, so Join returns; the stub also
            // clears its form on FormClosed, so the next program gets a fresh window.
            form.Invoke(new Action(form.Close));
            thread.Join();
        }
    }

    static void Expect(object expected, object actual)
    {
        if (!Equals(expected, actual))
        {
            throw new Exception($"expected {expected}, got {actual}");
        }
    }

    static void Check(string job, Action test)
    {
        try
        {
            test();
            passed++;
        }
        catch (Exception e)
        {
            failed++;
            output.WriteLine($"FAIL {job}: {e.GetBaseException().Message}");
        }
    }
}
