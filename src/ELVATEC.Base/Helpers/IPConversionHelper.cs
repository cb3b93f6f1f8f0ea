/*
 * Converts IP addresses between standard text notation and a compact uppercase hex string of the
 * address bytes. On any failure, both public methods return an empty string instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using PostSharp.Aspects;
using synotra.AppFramework;

namespace ELVATEC.Base.Helpers
{
    public class IPConversionHelper
    {
        [Info]
        [ApplyAOP]
        public static string DottedtoHex(string dottedAddress)
        {
            string result = String.Empty;
            IPAddress ip;

            try
            {
                // Text that does not parse, including null, throws here; the empty catch turns
                // that into an empty result.
                ip = IPAddress.Parse(dottedAddress);
                result = BitConverter.ToString(ip.GetAddressBytes()).Replace("-", "");
            }
            catch
            {
            }

            return result;
        }

        [Info]
        [ApplyAOP]
        public static string HexToDotted(string hex)
        {
            string result = String.Empty;
            IPAddress ip;

            try
            {
                // IPAddress accepts only 4- or 16-byte arrays, so hex strings of 8 or 32 digits
                // succeed; other lengths throw and return empty.
                ip = new IPAddress(stringToByteArray(hex));
                result = ip.ToString();
            }
            catch
            {
            }

            return result;
        }

        [Info]
        [ApplyAOP]
        private static string byteArrayToString(byte[] array)
        {
            var hex = new StringBuilder(array.Length);

            foreach (var b in array)
            {
                hex.Append(b.ToString("X2"));
            }

            return hex.ToString();
        }

        [Info]
        [ApplyAOP]
        private static byte[] stringToByteArray(string text)
        {
            int                 i;
            byte[]              array;

            array = new byte[text.Length / 2];

            // Each step reads two characters into one byte at index i/2, so "C0A8" becomes { 0xC0,
            // 0xA8 }; an odd length overruns on text[i + 1] and throws.
            for (i = 0; i < text.Length; i += 2)
            {
                array[i / 2] = Byte.Parse(text[i].ToString() + text[i + 1].ToString(),
                    System.Globalization.NumberStyles.HexNumber);
            }

            return array;
        }
    }
}
