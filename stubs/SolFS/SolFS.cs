// Stand-in for EldoS Solid File System (assembly SolFS): the types SolFSHelper uses. A storage is a folder named by
// FileName; its files are the storage's files (paths split on PathSeparator). Like the real library it needs
// registering: SetRegistrationKey refuses every key (ESolFSError) and Open refuses while unregistered; only a test's
// StandIn.RegisterForTests() registers it.
namespace SolFS
{
    using System;
    using System.IO;

    public static class StandIn
    {
        internal static bool Registered;

        /// <summary>Test-only hook: registers the stand-in in this process.</summary>
        public static void RegisterForTests()
        {
            Registered = true;
        }
    }

    public enum StorageOpenMode
    {
        OpenExisting,
        CreateNew
    }

    public enum SolFSEncryption
    {
        None
    }

    public class ESolFSError : Exception
    {
        public const int NotRegistered = -1;
        public const int StorageNotFound = -2;
        public const int FileNotFound = -3;
        public const int StorageExists = -4;

        public ESolFSError(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }

    public class SolFSStorage
    {
        public static void SetRegistrationKey(string key)
        {
            if (!StandIn.Registered)
                throw new ESolFSError(ESolFSError.NotRegistered, "Invalid registration key (SolFS stand-in; only a test's StandIn.RegisterForTests() registers it)");
        }

        public string FileName { get; set; }

        public char PathSeparator { get; set; } = '\\';

        /// <summary>
        /// UseTransactions and the settings below it are only stored and nothing here reads them,
        /// so file names, for example, follow the host file system's case rules whatever
        /// CaseSensitive says, where the real library applies each setting.
        /// </summary>
        public bool UseTransactions { get; set; }

        public bool UseAccessTime { get; set; }

        public bool CaseSensitive { get; set; }

        public int PageSize { get; set; }

        public string Logo { get; set; }

        public int AutoCompact { get; set; }

        internal bool Active { get; private set; }

        public void Open(StorageOpenMode mode)
        {
            if (!StandIn.Registered)
                throw new ESolFSError(ESolFSError.NotRegistered, "SolFS is not registered");
            if (mode == StorageOpenMode.OpenExisting && !Directory.Exists(FileName))
                throw new ESolFSError(ESolFSError.StorageNotFound, "Storage not found: " + FileName);
            if (mode == StorageOpenMode.CreateNew && (Directory.Exists(FileName) || File.Exists(FileName)))
                throw new ESolFSError(ESolFSError.StorageExists, "Storage already exists: " + FileName);
            Directory.CreateDirectory(FileName);
            Active = true;
        }

        public void Close()
        {
            Active = false;
        }

        /// <summary>The host path of a file of the storage.</summary>
        internal string HostPath(string fileName)
        {
            return Path.Combine(FileName, fileName.Replace(PathSeparator, Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
        }
    }

    /// <summary>A file of a storage, opened as a stream.</summary>
    public class SolFSStream : Stream
    {
        private readonly FileStream _file;

        /// <summary>
        /// The password, encryption and pageSize arguments are ignored here, so files are stored as
        /// plain host files; the real library applies them to the file it opens.
        /// </summary>
        public SolFSStream(SolFSStorage storage, string fileName, bool createNew, bool readEnabled, bool writeEnabled,
                           bool denyRead, bool denyWrite, string password, SolFSEncryption encryption, int pageSize)
        {
            if (!storage.Active)
                throw new ESolFSError(ESolFSError.StorageNotFound, "Storage is not open");
            string path = storage.HostPath(fileName);
            if (!createNew && !File.Exists(path))
                throw new ESolFSError(ESolFSError.FileNotFound, "File not found: " + fileName);
            if (createNew)
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            FileShare share = (denyRead ? FileShare.None : FileShare.Read) | (denyWrite ? FileShare.None : FileShare.Write);
            _file = new FileStream(path, createNew ? FileMode.Create : FileMode.Open,
                                   (readEnabled ? FileAccess.Read : 0) | (writeEnabled || createNew ? FileAccess.Write : 0), share);
        }

        public override bool CanRead => _file.CanRead;

        public override bool CanSeek => true;

        public override bool CanWrite => _file.CanWrite;

        public override long Length => _file.Length;

        public override long Position
        {
            get { return _file.Position; }
            set { _file.Position = value; }
        }

        public override void Flush() => _file.Flush();

        public override int Read(byte[] buffer, int offset, int count) => _file.Read(buffer, offset, count);

        public override long Seek(long offset, SeekOrigin origin) => _file.Seek(offset, origin);

        public override void SetLength(long value) => _file.SetLength(value);

        public override void Write(byte[] buffer, int offset, int count) => _file.Write(buffer, offset, count);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _file.Dispose();
            base.Dispose(disposing);
        }
    }
}
