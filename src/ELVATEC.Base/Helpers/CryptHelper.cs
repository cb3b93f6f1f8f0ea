/*
 * Wraps a native encryption and compression library that is loaded at run time by path, and
 * exposes encrypt, decrypt, status, compress and decompress calls that report most failures as
 * ERRORCODES values instead of throwing. A caller constructs the helper, calls Initialize to load
 * the library, then uses the operations. Each operation checks the initialized flag and resolves
 * its native export lazily through a cached delegate property. Every native call that produces
 * output uses the same two-step sizing protocol: call with no buffer, receive the required length,
 * allocate unmanaged memory and call again. String overloads add a text-encoding step and a hex
 * form on top of the byte-array overloads, and Dispose or the finalizer releases the library
 * handle.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

using System.Diagnostics;
using Gurock.SmartInspect;

namespace ELVATEC.Base.Helpers
{
    public class CryptHelper : IDisposable
    {
        /// <summary>
        /// Key descriptor handed to the native decoder by reference. Sequential layout keeps the
        /// fields in declaration order in memory, so the struct can cross the native boundary
        /// as-is. The key bytes live in unmanaged memory owned by whoever built the struct, and
        /// that owner must release them with free.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct KEY_ST
        {
            public IntPtr key;
            public uint len;
            public uint code;

            public KEY_ST(byte[] key, uint code)
            {
                // Copies the managed key into unmanaged memory so the native call gets a stable
                // pointer. A null key throws NullReferenceException on key.Length.
                this.key = Marshal.AllocHGlobal(key.Length);
                Marshal.Copy(key, 0, this.key, key.Length);
                this.len = (uint)key.Length;
                this.code = code;
            }

            /// <summary>
            /// Safe to call twice, because zeroing the pointer after FreeHGlobal makes a second
            /// call skip the free. Length and code are cleared so a freed struct no longer
            /// describes a key it doesn't hold.
            /// </summary>
            public void free()
            {
                if (key != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(key);
                    key = IntPtr.Zero;
                }
                this.len = 0;
                this.code = 0;
            }
        };

        /// <summary>
        /// Text encoding tag that the encoder stores as a single byte and the status call reads
        /// back. The string overloads map UTF8 to UTF-8, and NONE (alias WESTERN_EUROPEAN, both 0)
        /// to Windows-1252.
        /// </summary>
        public enum CODEPAGES : int {
            NONE            = 0,
            WESTERN_EUROPEAN= NONE,
            UTF8            = 1,
        }

        /// <summary>
        /// Raw return values of the native functions. Only OK and OUTPUT_BUFFER_TOO_SMALL are
        /// tested by name here; the remaining values are never checked individually.
        /// </summary>
        public enum CRYPTRETCODES : int {
            OK                      = 0,
            NOT_ENCODED             = 1,
            WRONG_KEY               = 2,
            NOT_COMPRESSED          = 3,
            OUTPUT_BUFFER_TOO_SMALL = 4,
        }

        /// <summary>
        /// Results returned by the public methods. OK and ERR_NONE are the same value, 0.
        /// </summary>
        public enum ERRORCODES : int {
            OK                      = 0,
            ERR_NONE                = OK,
            CANNOT_LOAD_DLL         = 1,
            CANNOT_LOAD_FUNCTION    = 2,
            UNSUPPORTED_ENCODING    = 3,
            WRONG_HEX_STRING        = 4,
            CANNOT_GET_STATUS_INFO  = 5,
            DECODE_ERROR            = 6,
            WRONG_ENCODING          = 7,
            CANNOT_GETBYTES         = 8,

            NOT_ENCRYPTED           = 9,
            NOT_INITIALIZED         = 10,
            EMPTY_KEY_ARRAY         = 11,

            CANNOT_FIND_DLL         = 999,
        }

        /// <summary>
        /// Status byte reported by the native status call. The decrypt overloads that check it
        /// proceed only when it equals ENCRYPTED (1).
        /// </summary>
        public enum STATUS : int {
            NONE        = 0,
            ENCRYPTED   = 1,
            COMPRESSED  = 2,
        }

        /// <summary>
        /// Cdecl delegate for the native encode export. The managed arrays are marshaled as
        /// pointers to their data, output is a raw unmanaged pointer, and outlen is in/out so the
        /// native side can report the size it needs.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int BUFFER_ENCODE_FUNC(byte[] buffer, uint buflen, byte[] key, uint keylen, uint keycode, byte encodeinfo, IntPtr output, ref uint outlen);
        BUFFER_ENCODE_FUNC _Buffer_Encode = null;
        private BUFFER_ENCODE_FUNC Buffer_Encode
        {
            get
            {
                // Resolved once and then cached. If the library isn't loaded or the export is
                // missing, it returns null without caching, so a later call retries the lookup.
                if (_Buffer_Encode == null)
                {
                    if (_hCryptLibrary == IntPtr.Zero) 
                        return null;
    
                    IntPtr pAddressOfFunctionToCall = GetProcAddress(_hCryptLibrary, "EVNEVEL_CRYPT_buffer_encode");
                    if (pAddressOfFunctionToCall == IntPtr.Zero)
                        return null;

                    _Buffer_Encode = (BUFFER_ENCODE_FUNC) Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(BUFFER_ENCODE_FUNC));
                }

                return _Buffer_Encode;
            }
        }
        
        /// <summary>
        /// Status and encodeinfo come back through out bytes, and the int return is compared with
        /// CRYPTRETCODES.OK.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int BUFFER_STATUS_FUNC(byte[] buffer, uint buflen, out byte status, out byte encodeinfo);
        BUFFER_STATUS_FUNC _Buffer_Status = null;
        private BUFFER_STATUS_FUNC Buffer_Status
        {
            get
            {
                if (_Buffer_Status == null)
                {
                    if (_hCryptLibrary == IntPtr.Zero)
                        return null;

                    IntPtr pAddressOfFunctionToCall = GetProcAddress(_hCryptLibrary, "EVNEVEL_CRYPT_buffer_status");
                    if (pAddressOfFunctionToCall == IntPtr.Zero)
                        return null;

                    _Buffer_Status = (BUFFER_STATUS_FUNC)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(BUFFER_STATUS_FUNC));
                }

                return _Buffer_Status;
            }
        }

        /// <summary>
        /// The key is passed as a reference to the first KEY_ST, and keynum gives the count. Here
        /// outlen is out-only, unlike encode and compress, where it is ref and carries the buffer
        /// size in.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int BUFFER_DECODE_FUNC(byte[] buffer, uint buflen, ref KEY_ST key, uint keynum, IntPtr output, out uint outlen);
        BUFFER_DECODE_FUNC _Buffer_Decode = null;
        private BUFFER_DECODE_FUNC Buffer_Decode
        {
            get
            {
                if (_Buffer_Decode == null)
                {
                    if (_hCryptLibrary == IntPtr.Zero)
                        return null;

                    IntPtr pAddressOfFunctionToCall = GetProcAddress(_hCryptLibrary, "EVNEVEL_CRYPT_buffer_decode");
                    if (pAddressOfFunctionToCall == IntPtr.Zero)
                        return null;

                    _Buffer_Decode = (BUFFER_DECODE_FUNC)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(BUFFER_DECODE_FUNC));
                }

                return _Buffer_Decode;
            }
        }

        /// <summary>
        /// Compress and decompress share one shape: input, an output pointer and an in/out length
        /// used by the sizing loop.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int BUFFER_COMPRESS_FUNC(byte[] buffer, uint buflen, IntPtr output, ref uint outlen);
        BUFFER_COMPRESS_FUNC _Buffer_Compress = null;
        private BUFFER_COMPRESS_FUNC Buffer_Compress
        {
            get
            {
                if (_Buffer_Compress == null)
                {
                    if (_hCryptLibrary == IntPtr.Zero)
                        return null;

                    IntPtr pAddressOfFunctionToCall = GetProcAddress(_hCryptLibrary, "EVNEVEL_CRYPT_buffer_compress");
                    if (pAddressOfFunctionToCall == IntPtr.Zero)
                        return null;

                    _Buffer_Compress = (BUFFER_COMPRESS_FUNC)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(BUFFER_COMPRESS_FUNC));
                }

                return _Buffer_Compress;
            }
        }


        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int BUFFER_DECOMPRESS_FUNC(byte[] buffer, uint buflen, IntPtr output, ref uint outlen);
        BUFFER_DECOMPRESS_FUNC _Buffer_Decompress = null;
        private BUFFER_DECOMPRESS_FUNC Buffer_Decompress
        {
            get
            {
                if (_Buffer_Decompress == null)
                {
                    if (_hCryptLibrary == IntPtr.Zero)
                        return null;

                    IntPtr pAddressOfFunctionToCall = GetProcAddress(_hCryptLibrary, "EVNEVEL_CRYPT_buffer_decompress");
                    if (pAddressOfFunctionToCall == IntPtr.Zero)
                        return null;

                    _Buffer_Decompress = (BUFFER_DECOMPRESS_FUNC)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(BUFFER_DECOMPRESS_FUNC));
                }

                return _Buffer_Decompress;
            }
        }


        /// <summary>
        /// Win32 loader imports used to load the library by path, look up exports by name and
        /// unload it. DebuggerNonUserCode keeps the debugger from stepping into them.
        /// </summary>
        [DllImport("kernel32.dll")]
        [DebuggerNonUserCode]
        static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        [DllImport("kernel32.dll")]
        [DebuggerNonUserCode]
        static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        [DllImport("kernel32.dll")]
        [DebuggerNonUserCode]
        static extern bool FreeLibrary(IntPtr hModule);

        
        /// <summary>
        /// Set only by a successful Initialize. Every public operation returns NOT_INITIALIZED
        /// while it is false.
        /// </summary>
        private bool _initialized = false;

        /// <summary>
        /// Guards Dispose so the module handle is released at most once.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Module handle from LoadLibrary. IntPtr.Zero means nothing is loaded, and the lazy export
        /// properties then return null.
        /// </summary>
        private IntPtr _hCryptLibrary = IntPtr.Zero;

        private string _cryptDllPath;


        /// <summary>
        /// Uses a bare file name, so the Windows DLL search order decides which file gets loaded.
        /// </summary>
        public CryptHelper() : this("Crypt.dll")
        {
        }

        /// <summary>
        /// Only stores the path. Nothing is loaded until Initialize, so construction can't fail on
        /// a missing library.
        /// </summary>
        public CryptHelper(string cryptDllPath)
        {
            _initialized = false;
            _disposed = false;
            _hCryptLibrary = IntPtr.Zero;
            _Buffer_Encode = null;
            _Buffer_Decode = null;
            _Buffer_Status = null;

            _cryptDllPath = cryptDllPath;
        }

        /// <summary>
        /// Finalizer path that releases the native module if the caller never disposed.
        /// </summary>
        ~CryptHelper()
        {
            Dispose(false);
        }


        /// <summary>
        /// A null path returns CANNOT_FIND_DLL, while a load failure throws
        /// ELVATEC.Base.Common.Exception with the path in its message. Exports are not checked
        /// here; a missing one surfaces later as CANNOT_LOAD_FUNCTION from the operation that needs
        /// it.
        /// </summary>
        public ERRORCODES Initialize()
        {
            if (_cryptDllPath == null)
                return ERRORCODES.CANNOT_FIND_DLL;

            _hCryptLibrary = LoadLibrary(_cryptDllPath);
            if (_hCryptLibrary == IntPtr.Zero)
                throw new ELVATEC.Base.Common.Exception(String.Format("Cannot load {0}", _cryptDllPath));

            _initialized = true;

            return ERRORCODES.OK;
        }


        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize stops the finalizer from running Dispose again after explicit
            // disposal.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the module handle once. The disposing flag changes nothing, because the only
        /// resource held is unmanaged.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (_hCryptLibrary != IntPtr.Zero)
                {
                    FreeLibrary(_hCryptLibrary);
                    _hCryptLibrary = IntPtr.Zero;
                }

                this._disposed = true;
            }
        }

        /// <summary>
        /// Encrypts bytes with the given key, passing keycode and the encoding tag through to the
        /// native encoder. Decrypt(string) later reads that tag back from the encrypted buffer
        /// through the status call.
        /// </summary>
        public ERRORCODES Encrypt(byte[] inputArray, byte[] keyArray, out byte[] outputArray, uint keycode = 0, CODEPAGES encodeinfo = CODEPAGES.NONE)
        {
            outputArray = null;
            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            if (Buffer_Encode == null)
                return ERRORCODES.CANNOT_LOAD_FUNCTION;

            // Sizing protocol: the first call passes a null output pointer and length 0. The
            // native function answers OUTPUT_BUFFER_TOO_SMALL with the needed length in
            // outputLength, and the loop allocates exactly that and calls again. For example, if
            // 48 is reported, a 48-byte block is allocated and the second call fills it. If the
            // reported size changes, the loop repeats.
            uint outputLength = 0;
            IntPtr pOut = IntPtr.Zero;
            while (Buffer_Encode(inputArray, (uint)inputArray.Length, keyArray, (uint)keyArray.Length, keycode, (byte)encodeinfo, pOut, ref outputLength) == (int)CRYPTRETCODES.OUTPUT_BUFFER_TOO_SMALL)
            {
                // non inizializzata || inizializzata e size cambiata
                if (pOut != IntPtr.Zero)
                    Marshal.FreeHGlobal(pOut);

                pOut = Marshal.AllocHGlobal((int)outputLength);
            }

            // Copies the native output into a managed array, then frees the unmanaged block. The
            // result length is whatever the last call left in outputLength.
            outputArray = new byte[outputLength];
            Marshal.Copy(pOut, outputArray, 0, (int)outputLength);

            Marshal.FreeHGlobal(pOut);

            return ERRORCODES.OK;
        }

        /// <summary>
        /// Renders the encrypted bytes as hex. SoapHexBinary writes two uppercase hex digits per
        /// byte, so {0x0A, 0xFF} becomes "0AFF" and the string is twice the byte length.
        /// </summary>
        public ERRORCODES Encrypt(byte[] inputArray, byte[] keyArray, out string outputHexString, uint keycode = 0, CODEPAGES encodeinfo = CODEPAGES.NONE)
        {
            outputHexString = String.Empty;

            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            byte[] buffer = null;
            ERRORCODES retcode = ERRORCODES.OK;
            retcode = Encrypt(inputArray, keyArray, out buffer, keycode, encodeinfo);
            if (retcode == ERRORCODES.OK)
            {
                // Hex is produced only on success; otherwise the out string stays empty.
                SoapHexBinary hexBinary = new SoapHexBinary(buffer);
                outputHexString = hexBinary.ToString();
            }

            return retcode;
        }

        /// <summary>
        /// Encodes both the input and the key with the code page chosen by encodeinfo, then passes
        /// them to the byte overload with that same tag. The default here is UTF8, unlike the byte
        /// overloads, whose default is NONE. The ref output's incoming value is discarded.
        /// </summary>
        public ERRORCODES Encrypt(string inputString, string keyString, ref string outputHexString, uint keycode = 0, CODEPAGES encodeinfo = CODEPAGES.UTF8)
        {
            outputHexString = String.Empty;

            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            System.Text.Encoding encoding = null;
            try {
                // Exception fallbacks make encoding throw instead of substituting '?'. A character
                // the code page lacks, such as '中' in Windows-1252, therefore fails the call with
                // CANNOT_GETBYTES instead of silently altering the data or key. The outer catch
                // covers a code page the runtime can't provide.
                switch (encodeinfo)
                {
                    case CODEPAGES.UTF8:
                        encoding = Encoding.GetEncoding("utf-8",
                                                                    new System.Text.EncoderExceptionFallback(),
                                                                    new System.Text.DecoderExceptionFallback());
                        break;

                    case CODEPAGES.NONE:
                        encoding = Encoding.GetEncoding("Windows-1252",
                                                                    new System.Text.EncoderExceptionFallback(),
                                                                    new System.Text.DecoderExceptionFallback());
                        break;

                    default:
                        return ERRORCODES.UNSUPPORTED_ENCODING;
                }
            } catch {
                return ERRORCODES.UNSUPPORTED_ENCODING;
            }

            byte[] buffer = null;
            try {
                // A null inputString or keyString makes GetBytes throw ArgumentNullException,
                // which the catch also maps to CANNOT_GETBYTES.
                buffer = encoding.GetBytes(inputString);
            } catch {
                return ERRORCODES.CANNOT_GETBYTES;
            }

            byte[] keyBuffer = null;
            try {
                keyBuffer = encoding.GetBytes(keyString);
            } catch {
                return ERRORCODES.CANNOT_GETBYTES;
            }

            return Encrypt(buffer, keyBuffer, out outputHexString, keycode, encodeinfo);
        }

        /// <summary>
        /// Asks the native library what a buffer holds. Status is compared with STATUS values and
        /// encodeinfo with CODEPAGES. A null inputArray throws on inputArray.Length before the
        /// native call.
        /// </summary>
        public ERRORCODES Status(byte[] inputArray, out byte status, out byte encodeinfo)
        {
            status = 0;
            encodeinfo = 0;

            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            if (Buffer_Status == null)
                return ERRORCODES.CANNOT_LOAD_FUNCTION;

            if (Buffer_Status(inputArray, (uint)inputArray.Length, out status, out encodeinfo) != (int)CRYPTRETCODES.OK)
                return ERRORCODES.CANNOT_GET_STATUS_INFO;

            return ERRORCODES.OK;
        }

        /// <summary>
        /// Overload that discards encodeinfo. The single-key byte Decrypt uses it to confirm the
        /// buffer is encrypted before decoding.
        /// </summary>
        public ERRORCODES Status(byte[] inputArray, out byte status)
        {
            status = 0;
            byte encodeinfo = 0;

            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            if (Buffer_Status == null)
                return ERRORCODES.CANNOT_LOAD_FUNCTION;

            if (Buffer_Status(inputArray, (uint)inputArray.Length, out status, out encodeinfo) != (int)CRYPTRETCODES.OK)
                return ERRORCODES.CANNOT_GET_STATUS_INFO;

            return ERRORCODES.OK;
        }

        /// <summary>
        /// Decrypts with caller-built keys: the native decoder receives keys[0] by reference and
        /// keys.Length as the count. KEY_ST holds only an IntPtr and two uints, so it is blittable
        /// and is passed as a pointer to the array element, with the other elements following it
        /// contiguously. The caller keeps ownership of each key's unmanaged memory and must call
        /// free on every element afterwards. Unlike the single-key overloads, no status check is
        /// made here.
        /// </summary>
        public ERRORCODES Decrypt(byte[] inputArray, KEY_ST[] keys, out byte[] outputArray)
        {
            outputArray = null;

            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            if (Buffer_Decode == null)
                return ERRORCODES.CANNOT_LOAD_FUNCTION;

            // Only null is rejected; an empty array reaches keys[0] and throws
            // IndexOutOfRangeException.
            if (keys == null)
                return ERRORCODES.EMPTY_KEY_ARRAY;

            uint outputLength = 0;
            IntPtr pOut = IntPtr.Zero;
            int retcode = (int)CRYPTRETCODES.OK;
            
            while ((retcode = Buffer_Decode(inputArray, (uint)inputArray.Length, ref keys[0], (uint)keys.Length, pOut, out outputLength)) == (int)CRYPTRETCODES.OUTPUT_BUFFER_TOO_SMALL)
            {
                // non inizializzata || inizializzata e size cambiata
                if (pOut != IntPtr.Zero)
                    Marshal.FreeHGlobal(pOut);

                pOut = Marshal.AllocHGlobal((int)outputLength);
            }

            // Only a final native OK produces output. Any other final code, such as WRONG_KEY,
            // becomes DECODE_ERROR with outputArray left null.
            ERRORCODES retcodeError = ERRORCODES.OK;
            switch (retcode)
            {
                case (int) CRYPTRETCODES.OK:
                    outputArray = new byte[outputLength];
                    Marshal.Copy(pOut, outputArray, 0, (int)outputLength);
                    break;

                default:
                    retcodeError = ERRORCODES.DECODE_ERROR;
                    break;
            }


            // The output block is freed on both success and failure, after any copy.
            if (pOut != IntPtr.Zero)
                Marshal.FreeHGlobal(pOut);


            return retcodeError;
        }

        /// <summary>
        /// Single-key decryption: checks through Status that the buffer reports ENCRYPTED, wraps
        /// keyArray and keycode in one KEY_ST, decodes, then frees both the output block and the
        /// key copy. A buffer reporting COMPRESSED or NONE returns NOT_ENCRYPTED without calling
        /// the decoder.
        /// </summary>
        public ERRORCODES Decrypt(byte[] inputArray, byte[] keyArray, out byte[] outputArray, uint keycode = 0)
        {
            outputArray = null;

            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            if (Buffer_Decode == null)
                return ERRORCODES.CANNOT_LOAD_FUNCTION;

            byte status = 0;
            if (Status(inputArray, out status) != ERRORCODES.OK)
                return ERRORCODES.CANNOT_GET_STATUS_INFO;

            if (status != (byte)STATUS.ENCRYPTED)
                return ERRORCODES.NOT_ENCRYPTED;

            // Builds the key the way the KEY_ST constructor does, but on a default-initialized
            // array element. This method owns that memory and frees it at the end.
            KEY_ST[] keys = new KEY_ST[1];
            keys[0].key = Marshal.AllocHGlobal(keyArray.Length);
            Marshal.Copy(keyArray, 0, keys[0].key, keyArray.Length);
            keys[0].len = (uint) keyArray.Length;
            keys[0].code = keycode;

            uint outputLength = 0;
            IntPtr pOut = IntPtr.Zero;
            int retcode = (int)CRYPTRETCODES.OK;

            // Same sizing loop as Encrypt, with a key count of 1.
            while ((retcode = Buffer_Decode(inputArray, (uint)inputArray.Length, ref keys[0], (uint)1, pOut, out outputLength)) == (int)CRYPTRETCODES.OUTPUT_BUFFER_TOO_SMALL)
            {
                // non inizializzata || inizializzata e size cambiata
                if (pOut != IntPtr.Zero)
                    Marshal.FreeHGlobal(pOut);

                pOut = Marshal.AllocHGlobal((int)outputLength);
            }

            ERRORCODES retcodeError = ERRORCODES.OK;
            switch (retcode)
            {
                case (int)CRYPTRETCODES.OK:
                    outputArray = new byte[outputLength];
                    Marshal.Copy(pOut, outputArray, 0, (int)outputLength);
                    break;

                default:
                    retcodeError = ERRORCODES.DECODE_ERROR;
                    break;
            }


            if (pOut != IntPtr.Zero)
                Marshal.FreeHGlobal(pOut);


            // Releases the unmanaged key copy after decoding, whatever the result.
            Marshal.FreeHGlobal(keys[0].key);
            keys = null;


            return retcodeError;
        }

        /// <summary>
        /// Inverse of the text Encrypt. It parses the hex, reads the status and encoding tag the
        /// encrypted buffer reports, encodes the key with that code page, decodes, and turns the
        /// plain bytes back into text with the same code page. The key must be representable in the
        /// code page used at encryption, or the result is CANNOT_GETBYTES.
        /// </summary>
        public ERRORCODES Decrypt(string inputHexString, string keyString, ref string outputString, uint keycode = 0)
        {
            outputString = String.Empty;

            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            byte[] buffer;
            byte status = 0, encodeinfo = 0;
            try
            {
                // Any parse exception, such as from a non-hex character, maps to WRONG_HEX_STRING.
                SoapHexBinary hexBinary = SoapHexBinary.Parse(inputHexString);
                buffer = hexBinary.Value;
            }
            catch
            {
                return ERRORCODES.WRONG_HEX_STRING;
            }

            // Status and encodeinfo come from the encrypted buffer itself, so the caller never
            // names the code page.
            if (Buffer_Status(buffer, (uint)buffer.Length, out status, out encodeinfo) != (int)CRYPTRETCODES.OK)
                return ERRORCODES.CANNOT_GET_STATUS_INFO;

            if (status != (byte)STATUS.ENCRYPTED)
                return ERRORCODES.NOT_ENCRYPTED;

            System.Text.Encoding encoding = null;
            try {
                // The byte is cast to CODEPAGES. Any value other than 0 or 1 returns
                // UNSUPPORTED_ENCODING before any key memory is allocated.
                switch ((CODEPAGES)encodeinfo)
                {
                    case CODEPAGES.UTF8:
                        encoding = Encoding.GetEncoding("utf-8",
                                                                    new System.Text.EncoderExceptionFallback(),
                                                                    new System.Text.DecoderExceptionFallback());
                        break;

                    case CODEPAGES.NONE:
                        encoding = Encoding.GetEncoding("Windows-1252",
                                                                    new System.Text.EncoderExceptionFallback(),
                                                                    new System.Text.DecoderExceptionFallback());
                        break;

                    default:
                        return ERRORCODES.UNSUPPORTED_ENCODING;
                }
            } catch {
                return ERRORCODES.UNSUPPORTED_ENCODING;
            }

            byte[] keyBuffer = null;
            try {
                keyBuffer = encoding.GetBytes(keyString);
            } catch {
                return ERRORCODES.CANNOT_GETBYTES;
            }

            KEY_ST[] keys = new KEY_ST[1];
            keys[0].key = Marshal.AllocHGlobal(keyBuffer.Length);
            Marshal.Copy(keyBuffer, 0, keys[0].key, keyBuffer.Length);
            keys[0].len = (uint)keyBuffer.Length;
            keys[0].code = keycode;

            uint outputLength = 0;
            IntPtr pOut = IntPtr.Zero;
            int retcode = (int)CRYPTRETCODES.OK;

            while ((retcode = Buffer_Decode(buffer, (uint)buffer.Length, ref keys[0], (uint)1, pOut, out outputLength)) == (int)CRYPTRETCODES.OUTPUT_BUFFER_TOO_SMALL)
            {
                // non inizializzata || inizializzata e size cambiata
                if (pOut != IntPtr.Zero)
                    Marshal.FreeHGlobal(pOut);

                pOut = Marshal.AllocHGlobal((int)outputLength);
            }

            ERRORCODES retcodeError = ERRORCODES.OK;
            switch (retcode)
            {
                case (int)CRYPTRETCODES.OK:
                    // Decodes with the exception-fallback decoder, so bytes invalid in the code
                    // page (for example a lone 0xFF in UTF-8) give WRONG_ENCODING instead of
                    // replacement characters.
                    byte[] bytes = new byte[outputLength];
                    Marshal.Copy(pOut, bytes, 0, (int)outputLength);
                    try {
                        outputString = encoding.GetString(bytes);
                    } catch {
                        retcodeError = ERRORCODES.WRONG_ENCODING;
                    }
                    break;

                default:
                    retcodeError = ERRORCODES.DECODE_ERROR;
                    break;
            }


            // Both unmanaged blocks are released on every path that reaches the decoder.
            if (pOut != IntPtr.Zero)
                Marshal.FreeHGlobal(pOut);


            Marshal.FreeHGlobal(keys[0].key);


            return retcodeError;
        }

        /// <summary>
        /// Uses the same null-pointer-then-allocate sizing loop as Encrypt. As there, the loop ends
        /// on the first return other than OUTPUT_BUFFER_TOO_SMALL, and the bytes are then copied.
        /// </summary>
        public ERRORCODES Compress(byte[] inputArray, out byte[] outputArray)
        {
            outputArray = null;

            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            if (Buffer_Compress == null)
                return ERRORCODES.CANNOT_LOAD_FUNCTION;

            uint outputLength = 0;
            IntPtr pOut = IntPtr.Zero;
            while (Buffer_Compress(inputArray, (uint)inputArray.Length, pOut, ref outputLength) == (int)CRYPTRETCODES.OUTPUT_BUFFER_TOO_SMALL)
            {
                // non inizializzata || inizializzata e size cambiata
                if (pOut != IntPtr.Zero)
                    Marshal.FreeHGlobal(pOut);

                pOut = Marshal.AllocHGlobal((int)outputLength);
            }

            outputArray = new byte[outputLength];
            Marshal.Copy(pOut, outputArray, 0, (int)outputLength);

            Marshal.FreeHGlobal(pOut);

            return ERRORCODES.OK;
        }

        /// <summary>
        /// Uses the same sizing loop but keeps the final code. Anything but OK frees the block, if
        /// one was allocated, and returns DECODE_ERROR with outputArray null.
        /// </summary>
        public ERRORCODES Decompress(byte[] inputArray, out byte[] outputArray)
        {
            outputArray = null;

            if (!_initialized)
                return ERRORCODES.NOT_INITIALIZED;

            if (Buffer_Decompress == null)
                return ERRORCODES.CANNOT_LOAD_FUNCTION;

            uint outputLength = 0;
            IntPtr pOut = IntPtr.Zero;
            int retcode = (int)CRYPTRETCODES.OK;
            while ((retcode = Buffer_Decompress(inputArray, (uint)inputArray.Length, pOut, ref outputLength)) == (int)CRYPTRETCODES.OUTPUT_BUFFER_TOO_SMALL)
            {
                // non inizializzata || inizializzata e size cambiata
                if (pOut != IntPtr.Zero)
                    Marshal.FreeHGlobal(pOut);

                pOut = Marshal.AllocHGlobal((int)outputLength);
            }

            if (retcode != (int)CRYPTRETCODES.OK)
            {
                if (pOut != IntPtr.Zero)
                    Marshal.FreeHGlobal(pOut);
                return ERRORCODES.DECODE_ERROR;
            }

            outputArray = new byte[outputLength];
            Marshal.Copy(pOut, outputArray, 0, (int)outputLength);

            Marshal.FreeHGlobal(pOut);

            return ERRORCODES.OK;
        }


    }
}
