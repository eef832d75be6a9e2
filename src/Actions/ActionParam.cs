using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Rufini.Actions.ParamTypes;

namespace Rufini.Actions
{
    /// <summary>
    /// One typed parameter of an action, as actions.xml defines it. The Tag is shaped as
    /// ActionDialog reads it: int[] {min, max} for int, decimal[] {min, max} for float, string[]
    /// for RufiniOption and List&lt;LabelValuePair&lt;int&gt;&gt; for RufiniArray&lt;int&gt;.
    /// </summary>
    public class ActionParam
    {
        public string Name { get; }
        public string Description { get; }
        public Type Type { get; }
        public object Tag { get; }

        public ActionParam(string name, string description, Type type, object tag)
        {
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.Tag = tag;
        }

        /// <summary>
        /// The text a value is saved and shown as: culture-invariant, a RufiniString as its
        /// qualified name and a Color as its ARGB in hex, so that alpha is kept.
        /// </summary>
        public static string ValueToText(object value)
        {
            if (value is Color)
            {
                return ((Color)value).ToArgb().ToString("X8");
            }
            if (value is float)
            {
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads text written by ValueToText back as this parameter's Type. RufiniString is left
        /// to the caller, which looks the name up in its string file.
        /// </summary>
        public object ValueFromText(string text)
        {
            if (this.Type == typeof(Color))
            {
                return Color.FromArgb(int.Parse(text, NumberStyles.HexNumber));
            }
            if (this.Type == typeof(RufiniOption))
            {
                return new RufiniOption() { Option = int.Parse(text, CultureInfo.InvariantCulture) };
            }
            if (this.Type == typeof(RufiniArray<int>))
            {
                return new RufiniArray<int>(text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x, CultureInfo.InvariantCulture)).ToArray());
            }
            return Convert.ChangeType(text, this.Type, CultureInfo.InvariantCulture);
        }
    }
}
