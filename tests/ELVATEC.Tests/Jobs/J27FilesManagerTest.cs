/*
 * Checks the files area through its grid and the EditFile dialog: creating folders, uploading a
 * file, adding a URL, navigating, downloading and deleting. It also checks that a user without the
 * capability is refused. Setup snapshots the highest item key and the last diary key. Cleanup
 * removes items and diary rows of types 7000 to 7099 above those keys, leftover uploads and the
 * extra user. Open shows a new main form with the files menu loaded, and Edit drives one
 * create-and-save round of the dialog.
 */
using System.IO;
using System.Linq;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J27: the files area (menu "Modelli"): folders, uploaded files and URLs through the EditFile dialog,
    /// breadcrumb navigation, download, delete, diary 70xx; changes only with capability 40.</summary>
    [TestClass]
    public class J27FilesManagerTest
    {
        /// <summary>
        /// _userId is set only by the capability test; in other tests it stays at its default when
        /// Cleanup runs.
        /// </summary>
        private int _lastItem, _lastDiary, _userId;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            // Items with a higher key are the ones a test created, and Cleanup deletes them by
            // this bound.
            _lastItem = TestDb.Scalar<int>("SELECT max(tff_key) FROM t_files_and_folders");
            _lastDiary = Browser.LastDiaryKey();
        }

        [TestCleanup]
        public void Cleanup()
        {
            // The uploads of a test that stopped before deleting them.
            foreach (string uploaded in Directory.GetFiles(DirPathHelper.getInstallPath(), "*_zzj27.txt"))
                File.Delete(uploaded);
            TestDb.Sql("DELETE FROM t_files_and_folders WHERE tff_key > @p0", _lastItem);
            TestDb.Sql("DELETE FROM t_diary WHERE tdr_key > @p0 AND tdr_row_type_id BETWEEN 7000 AND 7099", _lastDiary);
            TestDb.Sql("DELETE FROM t_users WHERE usr_key = @p0", _userId);
        }

        [TestMethod]
        public void CreatesBrowsesDownloadsAndDeletesFilesAndFolders()
        {
            TestSession.LogOn();
            DataGridView grid = Open();
            Edit("pbxNewFolder", "Zz J27");
            Edit("pbxNewFolder", "Zz sotto");
            // After the two folders are created, clicking the first folder's link enters it, and
            // the breadcrumb then shows that single level.
            Browser.Find<LinkLabel>("Zz J27").PerformClick();
            Assert.AreEqual("Zz J27", Browser.Find<Control>("flpNavigation").Controls.Cast<Control>().Single().Text);

            Browser.Find<Control>("pbxNewFile").PerformClick();
            // The position list offers the subfolder's full path, which shows that the second
            // folder was created inside the first.
            CollectionAssert.Contains(Browser.Find<ComboBox>("cboPosition").Items.Cast<object>().Select(Browser.Find<ComboBox>("cboPosition").GetItemText).ToList(), @"Modelli\Zz J27\Zz sotto");
            Browser.Find<Button>("btnUpload").PerformClick();
            string upload = Path.GetTempFileName();
            File.WriteAllText(upload, "Modulo J27");
            // The latest file dialog receives the temp file under the name "zzj27.txt"; the app
            // stores it in the install path with a name ending in "_zzj27.txt".
            Context.Current.OpenForms.OfType<OpenFileDialog>().Last().Upload(new Gizmox.WebGUI.Common.Resources.FileHandle(upload, "zzj27.txt"));
            Browser.Find<Button>("btnSave").PerformClick();
            // The temp file is deleted right after saving, so the later download can only succeed
            // from the app's own stored copy.
            File.Delete(upload);
            // With a URL and no name, the dialog gets only the URL, and the listing then shows the
            // URL as the entry's name.
            Edit("pbxNewFile", null, "www.example.org");
            // Rows come back as the parent link, the folder, then the file and the URL in creation
            // order; the fixed row indexes below rely on this order.
            CollectionAssert.AreEqual(new[] { "..", "Zz sotto", "zzj27.txt", "www.example.org" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colName"].Value).ToArray());

            // tff_url holds the stored file's path relative to the install path, which is used
            // later to check that the file was removed.
            string url = TestDb.Scalar<string>("SELECT tff_url FROM t_files_and_folders WHERE tff_key > @p0 AND tff_name = 'zzj27.txt'", _lastItem);
            grid.PerformCellClick(2, grid.Columns["colDnload"].Index);
            string saved = Browser.Download();
            Assert.AreEqual("zzj27.txt|Modulo J27", Path.GetFileName(saved) + "|" + File.ReadAllText(saved));
            File.Delete(saved);
            grid.PerformCellClick(3, grid.Columns["colDnload"].Index);
            // Opening the URL entry prefixes the scheme to the stored text.
            Assert.AreEqual("http://www.example.org", Context.Current.OpenedLinks.Last().Key);

            grid.PerformCellClick(2, grid.Columns["colDelete"].Index);
            Context.Current.MessageBoxes.Last().Answer(DialogResult.Yes);
            CollectionAssert.AreEqual(new[] { "..", "Zz sotto", "www.example.org" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colName"].Value).ToArray());
            // Deleting the entry also deletes the stored upload on disk.
            Assert.IsFalse(File.Exists(DirPathHelper.getInstallPath() + url), "the uploaded file goes with its entry");
            // Only membership is checked, so other diary rows of the same period do not fail the
            // test.
            CollectionAssert.IsSubsetOf(new[] { 7030, 7050, 7060, 7070 }, Column<int>("SELECT tdr_row_type_id FROM t_diary WHERE tdr_key > @p0", _lastDiary));
        }

        [TestMethod]
        public void ChangesNeedCapability40AndANameAndUrl()
        {
            TestSession.LogOn();
            Open();
            Browser.Find<Control>("pbxNewFile").PerformClick();
            Browser.Find<Button>("btnSave").PerformClick();
            Assert.AreEqual("Il nome è obbligatorio.", Browser.Find<Label>("txtNameError").Text);
            Assert.AreEqual("L'URL è obbligatorio.", Browser.Find<Label>("txtUrlError").Text);

            // A random suffix keeps the login unique across runs, and the "*_zzj27.txt" pattern
            // does not match it.
            string login = "zzj27" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            _userId = TestDb.NewUser(login).usr_key;
            TestDb.Sql("UPDATE t_users SET usr_password = @p1 WHERE usr_key = @p0", _userId, PasswordHelper.GenerateSaltPW("Prova.J27"));
            // The returned logon belongs to the new user, who has no capability 40 and is passed
            // to the dialog below.
            var logon = TestSession.LogOn(login, "Prova.J27");
            // A folder to list: the delete column is set only when the grid has rows.
            TestDb.Sql("INSERT INTO t_files_and_folders (tff_name, tff_type, tff_parent_id, tff_file_type, tff_date_last_modify, tff_modifier_id) VALUES ('Zz j27', 2, 1, 0, now(), 1)");
            int lastItem = TestDb.Scalar<int>("SELECT max(tff_key) FROM t_files_and_folders");
            DataGridView grid = Open();
            // Without the capability, both creation pictures and the delete column are hidden.
            Assert.IsFalse(Browser.Find<Control>("pbxNewFile").Visible || Browser.Find<Control>("pbxNewFolder").Visible || grid.Columns["colDelete"].Visible);

            // A dialog opened while the user still had the right: saving and uploading check it again.
            var file = new ELVATEC.Data.FileAndFolder { tff_type = (short)FileAndFolderTypes.FILE, tff_parent_id = 1, tff_name = "Zz negato" };
            new ELVATEC.Modules.EditFile(1, file, logon, true).ShowDialog();
            Browser.Find<Button>("btnUpload").PerformClick();
            Browser.Find<Button>("btnSave").PerformClick();
            // Upload and save each check the capability, so the refusal message appears twice.
            Assert.AreEqual(2, Context.Current.MessageBoxes.Count(m => m.Message == "Non hai le capability di salvare i dati."));
            // The highest item key is unchanged, so nothing was saved.
            Assert.AreEqual(lastItem, TestDb.Scalar<int>("SELECT max(tff_key) FROM t_files_and_folders"));
        }

        private static T[] Column<T>(string sql, params object[] args)
        {
            // The context is disposed once ToArray has read every row.
            using (var entities = new ELVATEC.Data.Entities())
                return entities.Database.SqlQuery<T>(sql, args).ToArray();
        }

        private static DataGridView Open()
        {
            new ELVATEC.Web.Applications.Main().Show();
            // Menu key 30 is cast to MenuIDS and loaded into the new main form.
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)30));
            return Browser.Find<DataGridView>("dgvFileAndFolder");
        }

        /// <summary>Opens the EditFile dialog with a tool picture, fills it and saves.</summary>
        private static void Edit(string picture, string name, string url = null)
        {
            Browser.Find<Control>(picture).PerformClick();
            // A URL entry sets only the URL radio button and text, leaving the name field as the
            // dialog filled it.
            if (url != null)
            {
                Browser.Find<RadioButton>("rdbURL").Checked = true;
                Browser.Find<TextBox>("txtUrl").Text = url;
            }
            else
                Browser.Find<TextBox>("txtName").Text = name;
            Browser.Find<Button>("btnSave").PerformClick();
        }
    }
}
