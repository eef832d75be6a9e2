// Part of the maker's utility library, written for the script editor from what it calls (see README).
namespace Mother4Util.Strings
{
    /// <summary>
    /// A string of the string file, named by the folders that hold it and its own name.
    /// </summary>
    public struct RufiniString
    {
        /// <summary>
        /// The folder names, then the string's own name; null when no string is chosen.
        /// </summary>
        public string[] Names { get; }

        /// <summary>
        /// The string's text; null when the file holds no string of that name.
        /// </summary>
        public string Value { get; }

        public string QualifiedName { get { return this.Names == null ? null : string.Join(".", this.Names); } }

        public RufiniString(string[] names, string value)
        {
            this.Names = names;
            this.Value = value;
        }

        public override string ToString()
        {
            return this.QualifiedName;
        }
    }
}
