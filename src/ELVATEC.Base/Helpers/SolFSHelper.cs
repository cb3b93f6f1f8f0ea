/*
 * Reads one file out of a SolFS storage container into a byte array. ExtractFile registers the
 * library key, opens the existing container through _OpenStorage, reads the file through
 * _ExtractFile and then closes the container. Each step returns an int status and sets a message
 * in error: 0 on success, the library's ErrorCode for an ESolFSError, or an ERROR value for any
 * other exception. A nonzero status from one step stops the chain.
 */
using System;

namespace ELVATEC.Base.Helpers
{
    public class SolFSHelper
    {
        /// <summary>
        /// Status codes used when a step throws an exception other than ESolFSError; each step has
        /// its own value.
        /// </summary>
        enum ERROR
        {
            UNKNOWN_ERROR_IN_REGISTRATION = -1000,
            UNKNOWN_ERROR_IN_OPEN_STORAGE = -1001,
            UNKNOWN_ERROR_IN_CREATE_STORAGE = -1002,
            UNKNOWN_ERROR_IN_READ_FILE = -1003
        }

        /// <summary>
        /// Extrai um arquivo em um container
        /// </summary>
        /// <param name="storagePath">arquivo físico do container</param>
        /// <param name="filePath">caminho do arquivo dentro do container</param>
        /// <param name="buffer">dados extraídos do arquivo armazenado</param>
        /// <param name="error">mensagem de erro se ocorrer</param>
        public static int ExtractFile(string storagePath, string filePath, out byte[] buffer, out string error)
        {
            int ret;
            SolFS.SolFSStorage st;
            error = string.Empty;
            buffer = null;

            try
            {
                // Registration comes before the storage is opened; a failure here returns at once
                // with buffer still null.
                SolFS.SolFSStorage.SetRegistrationKey("<SOLFS_REGISTRATION_KEY>");
            }
            catch (SolFS.ESolFSError e)
            {
                error = string.Format("SolFSStorage.SetRegistrationKey() returns {0} - {1}", e.ErrorCode, e.Message);
                return e.ErrorCode;
            }
            catch (Exception e)
            {
                error = string.Format("SolFSStorage.SetRegistrationKey() unknow exception {0} - {1}", (int)ERROR.UNKNOWN_ERROR_IN_REGISTRATION, e.Message);
                return (int)ERROR.UNKNOWN_ERROR_IN_REGISTRATION;
            }

            // createIfNotExist is false, so a missing container returns the Open error instead of
            // creating an empty one; the file is read only when opening returned 0.
            if ((ret = _OpenStorage(storagePath, false, out st, out error)) == 0)
            {
                ret = _ExtractFile(st, filePath, out buffer, "", out error);
                try
                {
                    // Any failure while closing is swallowed, so ret still carries the extraction
                    // result.
                    st.Close();
                }
                catch { }
            }

            return ret;
        }

        /// <summary>
        /// Opens the container with backslash separators, transactions on, access-time updates off
        /// and case-insensitive names. If OpenExisting throws an ESolFSError and createIfNotExist
        /// is true, it retries with CreateNew using 512-byte pages; otherwise that error is
        /// returned.
        /// </summary>
        private static int _OpenStorage(string storagePath, bool createIfNotExist, out SolFS.SolFSStorage st,
            out string error)
        {
            int ret;

            st = new SolFS.SolFSStorage();
            error = string.Empty;
            try
            {
                st.FileName = storagePath;
                st.PathSeparator = '\\';
                st.UseTransactions = true;
                st.UseAccessTime = false;
                st.CaseSensitive = false;

                st.Open(SolFS.StorageOpenMode.OpenExisting);
            }
            catch (SolFS.ESolFSError e)
            {
                // Only the library's own error leads to creation; any other exception from
                // OpenExisting goes to the last handler and returns UNKNOWN_ERROR_IN_OPEN_STORAGE.
                if (createIfNotExist)
                {
                    try
                    {
                        st.PageSize = 512;
                        st.Logo = null;
                        st.Open(SolFS.StorageOpenMode.CreateNew);
                    }
                    catch (SolFS.ESolFSError e2)
                    {
                        error = string.Format("SolFSStorage.Open() returns {0} - {1}", e2.ErrorCode, e2.Message);
                        return e2.ErrorCode;
                    }
                    catch (Exception e2)
                    {
                        error = string.Format("SolFSStorage.Open() unknown error {0} - {1}", (int)(ERROR.UNKNOWN_ERROR_IN_CREATE_STORAGE), e2.Message);
                        return (int)(ERROR.UNKNOWN_ERROR_IN_CREATE_STORAGE);
                    }
                }
                else
                {
                    error = string.Format("SolFSStorage.Open() returns {0} - {1}", e.ErrorCode, e.Message);
                    return e.ErrorCode;
                }
            }
            catch (Exception e)
            {
                error = string.Format("SolFSStorage.Open() unknown error {0} - {1}", (int)(ERROR.UNKNOWN_ERROR_IN_OPEN_STORAGE), e.Message);
                return (int)(ERROR.UNKNOWN_ERROR_IN_OPEN_STORAGE);
            }

            // Reached only after a successful open or create, since every failure path above has
            // already returned.
            st.AutoCompact = 0;

            ret = 0;

            return ret;
        }

        /// <summary>
        /// Reads the whole stream at filePath into buffer, using the given password and no
        /// encryption. An empty file returns 0 with buffer left null, so a success code does not
        /// guarantee data.
        /// </summary>
        private static int _ExtractFile(SolFS.SolFSStorage st, string filePath, out byte[] buffer, string password, out string error)
        {
            error = string.Empty;
            buffer = null;

            try
            {
                SolFS.SolFSStream sStream = new SolFS.SolFSStream(st, filePath, false, true, false, false, false,
                    password, SolFS.SolFSEncryption.None, 0);

                if (sStream.Length > 0)
                {
                    // The array size equals the stream length; a 1,024-byte file gives a
                    // 1,024-element array, filled by one Read from offset 0.
                    buffer = new byte[sStream.Length];
                    sStream.Read(buffer, 0, (int)sStream.Length);
                }

                sStream.Close();
            }
            catch (SolFS.ESolFSError e)
            {
                error = string.Format("_ExtractFile() returns {0} - {1}", e.ErrorCode, e.Message);
                return e.ErrorCode;
            }
            catch (Exception e)
            {
                error = string.Format("_ExtractFile() error {0} - {1}", (int)ERROR.UNKNOWN_ERROR_IN_READ_FILE, e.Message);
                return (int)ERROR.UNKNOWN_ERROR_IN_READ_FILE;
            }

            return 0;
        }

    }
}
