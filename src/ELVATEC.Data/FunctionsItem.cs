using System.Drawing;

namespace ELVATEC.Data
{
    /// <summary>
    /// An entry of the functions combo: the function's id, its description with the operators count,
    /// its colour (red when no operator is present) and the function itself.
    /// </summary>
    public class FunctionsItem
    {
        public int ID { get; set; }

        public string Description { get; set; }

        public Color FuncColor { get; set; }

        /// <summary>
        /// Typed as object, so callers cast it back to the function.
        /// </summary>
        public object RefObject { get; set; }
    }
}
