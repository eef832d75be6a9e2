/*
 * Wraps an array and shows it as its elements joined by commas, the form ActionParam.ValueFromText
 * splits back.
 */
namespace Rufini.Actions.ParamTypes
{
    public class RufiniArray<T>
    {
        public T[] Array { get; }

        public RufiniArray(T[] array)
        {
            this.Array = array;
        }

        public override string ToString()
        {
            return string.Join(",", this.Array);
        }
    }
}
