using System;

namespace synotra.AppFramework
{
    /// <summary>
    /// Marks a method the application framework applies its aspects to (no weaver in this build: nothing is applied).
    /// </summary>
    public class ApplyAOPAttribute : Attribute
    {
    }
}
