using PostSharp.Aspects;

namespace ELVATEC.Data
{
    /// <summary>
    /// Runs code around the members of the unit of work.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class OnExternalMethodNestedBoundaryAspectAttribute : OnMethodBoundaryAspect
    {
        /// <summary>
        /// Gets or sets how the aspect reaches the member.
        /// </summary>
        public ExternalMethodNestedAccessType AccessType { get; set; }
    }
}
