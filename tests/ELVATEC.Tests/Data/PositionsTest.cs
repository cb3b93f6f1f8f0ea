/*
 * Builds a small folder tree in the test database through the repository and checks that
 * GetPositions returns its folders as backslash-joined paths, together with their keys.
 */
using System;
using System.Linq;
using ELVATEC.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Data
{
    /// <summary>J27: the folders below a folder as "a\b\c" paths (FileAndFolderRepository.GetPositions, recursive SQL).</summary>
    [TestClass]
    public class PositionsTest
    {
        [TestCleanup]
        public void Cleanup()
        {
            TestDb.Sql("DELETE FROM t_files_and_folders WHERE tff_description = 'zzpositions'");
        }

        /// <summary>
        /// Inserts one row under the given parent, tags it by description for cleanup, and returns
        /// the key that is filled in after Save.
        /// </summary>
        private static int Add(string name, short type, int parent)
        {
            FileAndFolder item = new FileAndFolder { tff_name = name, tff_type = type, tff_parent_id = parent, tff_description = "zzpositions", tff_date_last_modify = DateTime.Now, tff_modifier_id = 1 };
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                unitOfWork.FileAndFolderRepository.Insert(item);
                unitOfWork.Save();
            }
            return item.tff_key;
        }

        [TestMethod]
        public void GetPositionsListsTheSubfoldersAsPaths()
        {
            // In this tree type 2 marks folders and type 1 the file, and the root's parent is 0.
            int root = Add("Zz", 2, 0);
            int a = Add("A", 2, root);
            int b = Add("B", 2, a);
            // The file under A is expected to be left out of the positions.
            Add("file.txt", 1, a);

            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                var positions = unitOfWork.FileAndFolderRepository.GetPositions(root);

                // The paths start at the given folder itself and list parents before children: Zz,
                // then Zz\A, then Zz\A\B.
                CollectionAssert.AreEqual(new[] { "Zz", "Zz\\A", "Zz\\A\\B" }, positions.Select(p => p.EntityDescription).ToArray());
                CollectionAssert.AreEqual(new[] { root, a, b }, positions.Select(p => p.ID).ToArray());
            }
        }
    }
}
