using System;

namespace synotra.AppFramework
{
    /// <summary>
    /// Marks a method whose calls the application framework logs at information level (no weaver in this build: nothing is logged).
    /// </summary>
    public class InfoAttribute : Attribute
    {
    }
}
