// Stands in for Microsoft Small Basic's runtime library (SmallBasicLibrary.dll), written from this project's callers.
using System;
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    public static class Math
    {
        public static Primitive Remainder(Primitive dividend, Primitive divisor) => dividend.Number % divisor.Number;

        public static Primitive Round(Primitive number) => System.Math.Round(number.Number);
    }

    public static class Text
    {
        public static Primitive GetLength(Primitive text) => text.ToString().Length;

        public static Primitive GetSubText(Primitive text, Primitive start, Primitive length)
        {
            var whole = text.ToString();
            var from = (int)start.Number - 1;
            return from < 0 || from >= whole.Length ? "" : whole.Substring(from, System.Math.Min((int)length.Number, whole.Length - from));
        }
    }

    public static class Program
    {
        public static void Delay(Primitive milliseconds) => Thread.Sleep((int)milliseconds.Number);
    }

    public static class TextWindow
    {
        static bool used;

        public static void Write(Primitive text)
        {
            used = true;
            Console.Write(text.ToString());
        }

        public static void Clear() => Console.Clear();

        public static void PauseIfVisible()
        {
            if (used)
            {
                Console.ReadKey(true);
            }
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
        }

        public static void EndProgram() => GraphicsWindow.Run();
    }
}
