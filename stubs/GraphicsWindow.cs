// Stands in for Microsoft Small Basic's runtime library (SmallBasicLibrary.dll), written from this project's callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public static class GraphicsWindow
    {
        static Form form;
        static Color penColor = Color.Black, brushColor = Color.Black;
        static float penWidth = 2;

        public static event SmallBasicCallback MouseDown, MouseUp;

        /// <summary>
        /// Width, Height, Title, PenColor, BrushColor and PenWidth are write-only in this stub,
        /// unlike Small Basic, where each can also be read.
        /// </summary>
        public static Primitive Width { set => Resize((int)value.Number, Surface.Height); }

        public static Primitive Height { set => Resize(Surface.Width, (int)value.Number); }

        public static Primitive Title { set => Window.Text = value.ToString(); }

        public static Primitive PenColor { set => penColor = ColorTranslator.FromHtml(value.ToString()); }

        public static Primitive BrushColor { set => brushColor = ColorTranslator.FromHtml(value.ToString()); }

        public static Primitive PenWidth { set => penWidth = (float)value.Number; }

        public static Primitive MouseX { get; private set; }

        public static Primitive MouseY { get; private set; }

        internal static Form Window
        {
            get
            {
                if (form == null)
                {
                    form = new Form { BackgroundImageLayout = ImageLayout.None };
                    form.MouseDown += (sender, e) => Raise(e, MouseDown);
                    form.MouseUp += (sender, e) => Raise(e, MouseUp);
                    form.FormClosed += (sender, e) => form = null;
                    Resize(640, 480);
                }
                return form;
            }
        }

        static Bitmap Surface => (Bitmap)Window.BackgroundImage;

        public static void SetPixel(Primitive x, Primitive y, Primitive color)
        {
            int left = (int)x.Number, top = (int)y.Number;
            if (new Rectangle(Point.Empty, Surface.Size).Contains(left, top))
            {
                Surface.SetPixel(left, top, ColorTranslator.FromHtml(color.ToString()));
                Window.Invalidate();
            }
        }

        public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2) =>
            Draw((graphics, pen, brush) => graphics.DrawLine(pen, (float)x1.Number, (float)y1.Number, (float)x2.Number, (float)y2.Number));

        public static void DrawRectangle(Primitive x, Primitive y, Primitive width, Primitive height) =>
            Draw((graphics, pen, brush) => graphics.DrawRectangle(pen, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number));

        public static void FillRectangle(Primitive x, Primitive y, Primitive width, Primitive height) =>
            Draw((graphics, pen, brush) => graphics.FillRectangle(brush, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number));

        static void Draw(Action<Graphics, Pen, Brush> draw)
        {
            using (var graphics = Graphics.FromImage(Surface))
            using (var pen = new Pen(penColor, penWidth))
            using (var brush = new SolidBrush(brushColor))
            {
                draw(graphics, pen, brush);
            }
            Window.Invalidate();
        }

        static void Resize(int width, int height)
        {
            var old = Window.BackgroundImage;
            var surface = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(surface))
            {
                graphics.Clear(Color.White);
                if (old != null)
                {
                    graphics.DrawImageUnscaled(old, 0, 0);
                }
            }
            Window.BackgroundImage = surface;
            Window.ClientSize = surface.Size;
            old?.Dispose();
        }

        static void Raise(MouseEventArgs e, SmallBasicCallback handler)
        {
            MouseX = e.X;
            MouseY = e.Y;
            handler?.Invoke();
        }

        /// <summary>
        /// The window is shown only when this starts its message loop at program end, unlike Small
        /// Basic, which shows it on first use.
        /// </summary>
        internal static void Run()
        {
            if (form != null)
            {
                Application.Run(form);
            }
        }
    }
}
