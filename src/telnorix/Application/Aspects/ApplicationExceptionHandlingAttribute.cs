using System;

namespace telnorix.Application.Aspects
{
    /// <summary>
    /// Aspect marking a method whose exceptions the application handles (no weaver here: a marker).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public class ApplicationExceptionHandlingAttribute : Attribute
    {
    }
}
