namespace ELVATEC.Data
{
    /// <summary>
    /// Traces the calls of the methods it is applied or multicast to; AttributeExclude takes a member out.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class LogAttribute : PostSharp.Patterns.Diagnostics.LogAttribute
    {
    }
}
