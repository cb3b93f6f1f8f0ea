/*
 * Fills a buffer from the start by looping over Stream.Read, which may return fewer bytes than
 * asked, until the requested count arrives or the stream ends early.
 */
using System.IO;
using PostSharp.Aspects;

namespace ELVATEC.Base.Helpers
{
    public static class StreamUtil
    {
        public static void ReadExactly(Stream input, byte[] buffer, int bytesToRead)
        {
            int read;
            for (int done = 0; done < bytesToRead; done += read)
            {
                read = input.Read(buffer, done, bytesToRead - done);
                // Read returning zero means end of stream, so the remaining count is reported; for
                // example, one byte left gives "1 byte", and three give "3 bytes".
                if (read == 0)
                    throw new EndOfStreamException(string.Format(
                        "End of stream reached with {0} byte{1} left to read.",
                        bytesToRead - done, (bytesToRead-done)!= 1? "s":""));
            }
        }
    }
}
