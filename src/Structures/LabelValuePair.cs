namespace Rufini.Structures
{
    /// <summary>
    /// A value stored in a script together with the label the user sees for it.
    /// </summary>
    public class LabelValuePair<T>
    {
        public string Label { get; }
        public T Value { get; }

        public LabelValuePair(string label, T value)
        {
            this.Label = label;
            this.Value = value;
        }

        public override string ToString()
        {
            return this.Label;
        }
    }
}
