// Stands in for Microsoft Small Basic's runtime library (SmallBasicLibrary.dll), written from this project's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.SmallBasic.Library
{
    public struct Primitive
    {
        readonly string text;

        Primitive(string text)
        {
            this.text = text;
        }

        internal double Number => TryNumber(out var number) ? number : 0;

        bool TryNumber(out double number) => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

        public static implicit operator Primitive(double value) => new Primitive(value.ToString(CultureInfo.InvariantCulture));

        public static implicit operator Primitive(string value) => new Primitive(value);

        public static implicit operator Primitive(bool value) => new Primitive(value ? "True" : "False");

        /// <summary>
        /// Always adds as numbers, with non-numeric text counting as 0, so "Hello" + 1 gives 1,
        /// unlike Small Basic, where + joins text when an operand is not a number.
        /// </summary>
        public static Primitive operator +(Primitive a, Primitive b) => a.Number + b.Number;

        public static Primitive operator -(Primitive a, Primitive b) => a.Number - b.Number;

        public static Primitive operator *(Primitive a, Primitive b) => a.Number * b.Number;

        public static Primitive operator /(Primitive a, Primitive b) => a.Number / b.Number;

        public static bool operator ==(Primitive a, Primitive b) =>
            a.TryNumber(out var x) && b.TryNumber(out var y) ? x == y : a.ToString() == b.ToString();

        public static bool operator !=(Primitive a, Primitive b) => !(a == b);

        /// <summary>
        /// Only &lt;= and &gt;= are defined here, while Small Basic's Primitive also has &lt; and
        /// &gt;.
        /// </summary>
        public static bool operator <=(Primitive a, Primitive b) => a.Number <= b.Number;

        public static bool operator >=(Primitive a, Primitive b) => a.Number >= b.Number;

        public static Primitive op_And(Primitive a, Primitive b) => ConvertToBoolean(a) && ConvertToBoolean(b);

        public static Primitive op_Or(Primitive a, Primitive b) => ConvertToBoolean(a) || ConvertToBoolean(b);

        public static bool ConvertToBoolean(Primitive value) => string.Equals(value.text, "true", StringComparison.OrdinalIgnoreCase);

        public static Primitive GetArrayValue(Primitive array, Primitive index) =>
            Entries(array).TryGetValue(index.ToString(), out var value) ? value : "";

        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            var entries = Entries(array);
            entries[index.ToString()] = value.ToString();
            return string.Concat(entries.Select(entry => Escape(entry.Key) + "=" + Escape(entry.Value) + ";"));
        }

        static string Escape(string text) => Regex.Replace(text, @"[\\=;]", @"\$0");

        static Dictionary<string, string> Entries(Primitive array)
        {
            var entries = new Dictionary<string, string>();
            var text = array.ToString();
            var part = new StringBuilder();
            string key = null;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    part.Append(text[++i]);
                }
                else if (text[i] == '=' && key == null)
                {
                    key = part.ToString();
                    part.Clear();
                }
                else if (text[i] == ';' && key != null)
                {
                    entries[key] = part.ToString();
                    key = null;
                    part.Clear();
                }
                else
                {
                    part.Append(text[i]);
                }
            }
            return entries;
        }

        public override bool Equals(object other) => other is Primitive primitive && this == primitive;

        public override int GetHashCode() => ToString().GetHashCode();

        public override string ToString() => text ?? "";
    }
}
