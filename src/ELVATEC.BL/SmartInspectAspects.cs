/*
 * Declares an empty internal class with no members, fields or behaviour.
 */
namespace ELVATEC.BL
{
    internal class SmartInspectAspects
    {
    }
}
