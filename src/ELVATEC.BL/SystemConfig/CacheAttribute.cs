using PostSharp.Aspects;

namespace ELVATEC.BL.SystemConfig
{
    /// <summary>
    /// Caches the value of a system configuration property.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class CacheAttribute : LocationInterceptionAspect
    {
    }
}
