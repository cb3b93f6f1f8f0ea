/*
 * Each value is the byte count of one unit, so MB equals 1024 × 1024.
 */
namespace ELVATEC.Base.Enums
{
    public enum AttachmentsSizeUnits
    {
        Bytes=1,
        KB = 1024, // kilobytes
        MB = 1048576 // megabytes
    }
}
