using System.Collections.Generic;
using System.Linq;
using Rufini.Actions.ParamTypes;

namespace Rufini.Actions
{
    /// <summary>
    /// An action of a script: its definition from actions.xml and the values given to its
    /// parameters.
    /// </summary>
    public class RufiniAction
    {
        private Dictionary<string, object> values;

        public string Name { get; }
        public string Description { get; }
        public string CategoryCode { get; }
        public List<ActionParam> Params { get; }

        /// <summary>
        /// How deep the action stands inside If blocks; set by Script.SetBlockLevels.
        /// </summary>
        public int BlockLevel { get; set; }

        public RufiniAction(string name, string description, string categoryCode, List<ActionParam> parameters)
        {
            this.Name = name;
            this.Description = description;
            this.CategoryCode = categoryCode;
            this.Params = parameters;
            this.values = new Dictionary<string, object>();
        }

        /// <summary>
        /// Copies the definition and the values, so that changing the copy's values leaves the
        /// original as it is.
        /// </summary>
        public RufiniAction(RufiniAction other) : this(other.Name, other.Description, other.CategoryCode, other.Params)
        {
            this.values = new Dictionary<string, object>(other.values);
        }

        /// <summary>
        /// An unset parameter gives default(T).
        /// </summary>
        public T GetValue<T>(string name)
        {
            object value;
            return this.values.TryGetValue(name, out value) && value is T ? (T)value : default(T);
        }

        public void SetValue<T>(string name, T value)
        {
            this.values[name] = value;
        }

        /// <summary>
        /// The line shown in the action list: four spaces per block level, the name, then the
        /// parameters that have values. An option shows its name from the Tag.
        /// </summary>
        public override string ToString()
        {
            List<string> parts = new List<string>();
            foreach (ActionParam param in this.Params)
            {
                object value;
                if (this.values.TryGetValue(param.Name, out value))
                {
                    string[] options = param.Tag as string[];
                    int option = value is RufiniOption ? ((RufiniOption)value).Option : -1;
                    string text = options != null && option >= 0 && option < options.Length ? options[option] : ActionParam.ValueToText(value);
                    parts.Add($"{param.Name}: {text}");
                }
            }
            string line = new string(' ', 4 * this.BlockLevel) + this.Name;
            return parts.Any() ? $"{line} ({string.Join(", ", parts)})" : line;
        }
    }
}
