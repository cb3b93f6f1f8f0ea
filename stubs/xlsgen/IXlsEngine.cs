// Stand-in for the xlsgen COM interop assembly (Interop.xlsgen): the engine interface that ExcelHelper holds.
// The native Start export that hands it out is stubs/native/xlsgen.c.
namespace Interop.xlsgen
{
    using System.Runtime.InteropServices;

    /// <summary>The xlsgen engine, as returned by the native <c>Start</c>; the code only holds it.</summary>
    [ComImport]
    [Guid("5E1A7C2B-3D94-4F60-9B28-71C4D0E6A913")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IXlsEngine
    {
    }
}
