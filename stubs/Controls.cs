// Stands in for Microsoft Small Basic's runtime library (SmallBasicLibrary.dll), written from this project's callers.
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public static class Controls
    {
        public static event SmallBasicCallback ButtonClicked;

        public static Primitive AddTextBox(Primitive left, Primitive top) => Add(new TextBox { Width = 250 }, left, top);

        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            var button = new Button { Text = caption.ToString(), AutoSize = true };
            // Raises ButtonClicked without recording which button fired it, unlike Small Basic,
            // whose Controls.LastClickedButton names that button.
            button.Click += (sender, e) => ButtonClicked?.Invoke();
            return Add(button, left, top);
        }

        public static Primitive GetTextBoxText(Primitive textBoxName) => Find(textBoxName).Text;

        public static void SetTextBoxText(Primitive textBoxName, Primitive text) => Find(textBoxName).Text = text.ToString();

        static Primitive Add(Control control, Primitive left, Primitive top)
        {
            var controls = GraphicsWindow.Window.Controls;
            control.Name = control.GetType().Name + (controls.Count + 1);
            control.Location = new System.Drawing.Point((int)left.Number, (int)top.Number);
            controls.Add(control);
            return control.Name;
        }

        static Control Find(Primitive name) => GraphicsWindow.Window.Controls[name.ToString()];
    }
}
