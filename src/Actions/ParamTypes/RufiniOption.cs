namespace Rufini.Actions.ParamTypes
{
    /// <summary>
    /// An index into the option names that the parameter's Tag holds.
    /// </summary>
    public struct RufiniOption
    {
        public int Option { get; set; }

        public override string ToString()
        {
            return this.Option.ToString();
        }
    }
}
