/*
 * A file-or-folder record whose nine mapped fields are hashed to track changes, plus a static
 * helper that writes a readable report of how one record differs from another. The constructor
 * captures a baseline hash. IsDirty then recomputes the hash and compares it with that baseline.
 * SetInitialObjectState resets the baseline. GetChanges reads the fields of two instances and
 * resolves folder paths through a UnitOfWork taken from the Unity container.
 */
namespace ELVATEC.Data
{
    using PostSharp.Aspects;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using telnorix.EntityBase.Interfaces;

    using telnorix.Base;
    using ELVATEC.Base.Enums;
    using Unity;

    [Serializable]
    public class FileAndFolder : IDetectChangesEntity
    {
        /// <summary>
        /// MD5 hash of the field concatenation, as captured by the last SetInitialObjectState call.
        /// </summary>
        private string _checkSum;

        public FileAndFolder()
        {
            _checkSum = String.Empty;
            // The baseline here is the hash of default values (zeros, null strings,
            // DateTime.MinValue), so populating any property afterwards makes IsDirty true until
            // SetInitialObjectState is called again.
            this.SetInitialObjectState();
        }

        public bool LocalFile
        {
            [MethodDismissEmptyAspect]
            get
            {
                // True only for FileType.LocalFile; for any other stored value both LocalFile and
                // RemoteFile are false.
                return this.tff_file_type == (short)FileType.LocalFile;
            }
        }

        public bool RemoteFile
        {
            [MethodDismissEmptyAspect]
            get
            {
                return this.tff_file_type == (short)FileType.RemoteFile;
            }
        }

        #region Properties

        private int _tff_key;
        public int tff_key
        {
            [MethodDismissEmptyAspect]
            get { return _tff_key; }

            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            set { _tff_key = value; }
        }

        private string _tff_name;
        public string tff_name
        {
            [MethodDismissEmptyAspect]
            get { return _tff_name; }

            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            set { _tff_name = value; }
        }

        /// <summary>
        /// GetChanges compares this with EntityType.File to decide whether the record is a file,
        /// which adds the Tipo and URL lines, or a folder.
        /// </summary>
        private short _tff_type;
        public short tff_type
        {
            [MethodDismissEmptyAspect]
            get { return _tff_type; }

            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            set { _tff_type = value; }
        }

        private int _tff_parent_id;
        public int tff_parent_id
        {
            [MethodDismissEmptyAspect]
            get { return _tff_parent_id; }

            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            set { _tff_parent_id = value; }
        }

        private string _tff_description;
        public string tff_description
        {
            [MethodDismissEmptyAspect]
            get { return _tff_description; }

            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            set { _tff_description = value; }
        }

        private string _tff_url;
        public string tff_url
        {
            [MethodDismissEmptyAspect]
            get { return _tff_url; }

            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            set { _tff_url = value; }
        }

        /// <summary>
        /// Holds a FileType value as a short; it is cast back to the enum by LocalFile, RemoteFile
        /// and GetChanges.
        /// </summary>
        private short _tff_file_type;
        public short tff_file_type
        {
            [MethodDismissEmptyAspect]
            get { return _tff_file_type; }

            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            set { _tff_file_type = value; }
        }

        private DateTime _tff_date_last_modify;
        public DateTime tff_date_last_modify
        {
            [MethodDismissEmptyAspect]
            get { return _tff_date_last_modify; }

            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            set { _tff_date_last_modify = value; }
        }

        private int _tff_modifier_id;
        public int tff_modifier_id
        {
            [MethodDismissEmptyAspect]
            get { return _tff_modifier_id; }

            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            set { _tff_modifier_id = value; }
        }
        #endregion

        /// <summary>
        /// Call this after a record has been loaded or saved, so that IsDirty measures edits from
        /// that point.
        /// </summary>
        public void SetInitialObjectState()
        {
            _checkSum = this.GetObjectState();
        }

        public bool IsDirty
        {
            [MethodExceptionAspect(ExceptionType = typeof(Exception), ReThrowException = true)]
            [MethodDismissEmptyAspect]
            get { return (String.Compare(_checkSum, this.GetObjectState()) != 0); }
        }

        /// <summary>
        /// Fields are appended with no separator. A null string appends nothing, just as an empty
        /// one does, and the date uses DateTime's default formatting. The joined text goes to
        /// CreateMD5Hash as UTF-8.
        /// </summary>
        private string GetObjectState()
        {
            var concatString = new StringBuilder();
            concatString.Append(tff_key);
            concatString.Append(tff_name);
            concatString.Append(tff_type);
            concatString.Append(tff_parent_id);
            concatString.Append(tff_description);
            concatString.Append(tff_url);
            concatString.Append(tff_file_type);
            concatString.Append(tff_date_last_modify);
            concatString.Append(tff_modifier_id);

            return concatString.ToString().CreateMD5Hash(Encoding.UTF8);
        }

        public class ColumnNames
        {
        }

        [MethodDismissEmptyAspect]
        public static string GetChanges(FileAndFolder oldFileAndFolder, FileAndFolder newFileAndFolder, string datetimeformat)
        {
            // Every detail line below starts with four tabs and ends with CRLF.
            string ret = "\r\nDettagli:\r\n";

            string tmpNomeOld = String.Empty;
            if (oldFileAndFolder != null && oldFileAndFolder.tff_name != newFileAndFolder.tff_name)
            {
                tmpNomeOld = String.Format("{0}==>", oldFileAndFolder.tff_name);
            }
            ret += String.Format("\t\t\t\tNome:{0}{1}\r\n", tmpNomeOld, newFileAndFolder.tff_name);

            string tmpPercorsoOld = String.Empty;
            string tmpPercorsoNew = String.Empty;
            // The old path is resolved only when the parent changed; otherwise the Percorso line
            // shows just the current path.
            if (oldFileAndFolder != null && oldFileAndFolder.tff_parent_id != newFileAndFolder.tff_parent_id)
            {
                // Each lookup resolves its own UnitOfWork, which is disposed when its using block
                // ends.
                using (UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    LinkedList<FileAndFolder> pathParentOld = new LinkedList<FileAndFolder>();
                    // GetParents fills the list by reference, starting from the old parent id; the
                    // names are then joined with "->".
                    uow.FileAndFolderRepository.GetParents(oldFileAndFolder.tff_parent_id, ref pathParentOld);
                    foreach (FileAndFolder item in pathParentOld)
                    {
                        tmpPercorsoOld += String.Format("{0}->", item.tff_name);
                    }
                    // Trailing '-' and '>' characters are trimmed to drop the final separator,
                    // then the "==>" marker is added. An empty list yields just "==>".
                    tmpPercorsoOld = String.Format("{0}==>", tmpPercorsoOld.TrimEnd(new char[] { '-', '>' }));
                }
            }
                
            using (UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                LinkedList<FileAndFolder> pathParentNew = new LinkedList<FileAndFolder>();
                // Unlike the old path, the new path is always built and is queried with the item's
                // own key rather than its parent id.
                uow.FileAndFolderRepository.GetParents(newFileAndFolder.tff_key, ref pathParentNew);
                foreach (FileAndFolder item in pathParentNew)
                {
                    tmpPercorsoNew += String.Format("{0}->", item.tff_name);
                }
            }

            ret += String.Format("\t\t\t\tPercorso:{0}{1}\r\n", tmpPercorsoOld, tmpPercorsoNew.TrimEnd(new char[] { '-', '>' }));

            string tmpDescrizioneOld = String.Empty;
            if (oldFileAndFolder != null && oldFileAndFolder.tff_description != newFileAndFolder.tff_description)
            {
                tmpDescrizioneOld = String.Format("{0}==>", oldFileAndFolder.tff_description);
            }
            ret += String.Format("\t\t\t\tDescrizione:{0}{1}\r\n", tmpDescrizioneOld, newFileAndFolder.tff_description);

            // Folders skip the Tipo and URL lines entirely.
            if (newFileAndFolder.tff_type == (short)EntityType.File)
            {
                string tmpTipoOld = String.Empty;
                if (oldFileAndFolder != null && oldFileAndFolder.tff_file_type != newFileAndFolder.tff_file_type)
                {
                    // The stored short is cast to FileType so that its description text is shown
                    // instead of the number.
                    tmpTipoOld = String.Format("{0}==>", ((FileType)oldFileAndFolder.tff_file_type).GetDescription());
                }
                ret += String.Format("\t\t\t\tTipo:{0}{1}\r\n", tmpTipoOld, ((FileType)newFileAndFolder.tff_file_type).GetDescription());

                string tmpUrlOld = String.Empty;
                if (oldFileAndFolder != null && oldFileAndFolder.tff_url != newFileAndFolder.tff_url)
                {
                    tmpUrlOld = String.Format("{0}==>", oldFileAndFolder.tff_url);
                }
                ret += String.Format("\t\t\t\tURL:{0}{1}\r\n", tmpUrlOld, newFileAndFolder.tff_url);
            }

            string tmpDataOld = String.Empty;
            if (oldFileAndFolder != null && oldFileAndFolder.tff_date_last_modify != newFileAndFolder.tff_date_last_modify)
            {
                // The comparison uses the full DateTime, so two values that differ only below the
                // precision of datetimeformat still print as "x==>x".
                tmpDataOld = String.Format("{0}==>", oldFileAndFolder.tff_date_last_modify.ToString(datetimeformat));
            }
            ret += String.Format("\t\t\t\tData:{0}{1}\r\n", tmpDataOld, newFileAndFolder.tff_date_last_modify.ToString(datetimeformat));

            return ret;
        }
    }
}
