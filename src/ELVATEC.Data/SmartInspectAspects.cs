/*
 * Internal class with no fields or logic; constructing it has no effect.
 */
namespace ELVATEC.Data
{
    internal class SmartInspectAspects
    {
        public SmartInspectAspects()
        {
        }
    }
}
