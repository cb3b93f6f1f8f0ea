/*
 * Checks the users report and the functions report: each grid's columns and sort order, and the
 * PDF each one downloads. Setup creates a test user and assigns function 3 to both that user and
 * user 1, so both reports have a known row to find. The PDF is read through UsersScreens.PdfText,
 * and the order of the text lines stands in for the order of the report rows. Cleanup deletes the
 * downloaded file, the two assignment rows and the test user.
 */
using System.IO;
using System.Linq;
using ELVATEC.Data;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J22 ReportUsers and J23 ReportFunctions (menu Amministrazione / Report utenti, Report funzioni): the grid,
    /// sorted by a header click, and the PDF (Users.rdlc, FunctionUsers.rdlc) with its rows, downloaded.</summary>
    [TestClass]
    public class J22_J23ReportsTest
    {
        private User _user;
        /// <summary>
        /// Path of the downloaded PDF; it stays null until a test downloads one, so Cleanup deletes
        /// only files that exist.
        /// </summary>
        private string _pdf;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            _user = TestDb.NewUser("zzj22");
            // Both rows use function 3 and manager 1, so the functions report lists one row for
            // the test user and one for user 1.
            TestDb.Sql("INSERT INTO t_user_functions (ufn_assegnee_id, ufn_ppc_function_id, ufn_date_insert, ufn_manager_id) VALUES (@p0, 3, now(), 1), (1, 3, now(), 1)", _user.usr_key);
            TestSession.LogOn();
        }

        [TestCleanup]
        public void Cleanup()
        {
            if (_pdf != null)
                File.Delete(_pdf);
            // The newest assignment per assignee is taken to be the row Setup inserted, so only
            // those two rows are removed.
            TestDb.Sql("DELETE FROM t_user_functions WHERE ufn_key IN (SELECT max(ufn_key) FROM t_user_functions WHERE ufn_assegnee_id IN (@p0, 1) GROUP BY ufn_assegnee_id)", _user.usr_key);
            // int.MaxValue as the diary bound leaves the diary alone for keys in int range; only
            // the user, its sessions and its options go.
            UsersScreens.DeleteUsers(int.MaxValue, "zzj22");
        }

        [TestMethod]
        public void J22_UsersReportSortsAndPrintsTheUsers()
        {
            UsersScreens.Open(54);
            DataGridView grid = Browser.Find<DataGridView>("dgvUsers");
            // The id and object columns hold the keys used for row lookups but must stay hidden.
            Assert.IsFalse(grid.Columns["colId"].Visible || grid.Columns["colRefObject"].Visible, "ids and objects hidden");
            Assert.IsTrue(UsersScreens.Row(grid, "colId", _user.usr_key) > UsersScreens.Row(grid, "colId", 1), "last name ascending");
            grid.PerformColumnHeaderClick(grid.Columns["colLastName"].Index);
            Assert.IsTrue(UsersScreens.Row(grid, "colId", _user.usr_key) < UsersScreens.Row(grid, "colId", 1), "last name descending");
            // In descending order the test user's last name is on the first row.
            Assert.AreEqual("Zzzzj22", grid.Rows[0].Cells["colLastName"].Value);

            UsersScreens.Click("btnPDF");

            _pdf = Browser.Download();
            StringAssert.StartsWith(Path.GetFileName(_pdf), "users_");
            string text = UsersScreens.PdfText(_pdf);
            StringAssert.Contains(text, "Generato da: Sistema Amministratore");
            // A report row shows up as its cells on consecutive lines; the test user's row must
            // come before user 1's row, matching the descending grid order at print time.
            int mine = text.IndexOf("Zzzzj22\nUtente\nZzzzj22 Utente\nPresent\nzzj22@example.org\n");
            Assert.IsTrue(mine >= 0 && mine < text.IndexOf("Sistema\nAmministratore\nSistema Amministratore\n"), text);
        }

        [TestMethod]
        public void J23_FunctionsReportShowsTheLegendSortsAndPrintsTheAssignments()
        {
            UsersScreens.Open(55);
            DataGridView grid = Browser.Find<DataGridView>("dgvFunctionsUsers");
            // The fifth and sixth legend controls hold function 3's label and its name; 14
            // controls in all pins the size of the legend.
            Assert.AreEqual("F3 = |Volontariato", string.Join("|", Browser.Find<FlowLayoutPanel>("flpLegend").Controls.Cast<Control>().Skip(4).Take(2).Select(c => c.Text)));
            Assert.AreEqual(14, Browser.Find<FlowLayoutPanel>("flpLegend").Controls.Count);
            int row = UsersScreens.Row(grid, "colUserId", _user.usr_key);
            Assert.AreEqual("F3|Zzzzj22|Utente", string.Join("|", new[] { "colFunction", "colUserlastname", "colUsername" }.Select(c => grid.Rows[row].Cells[c].Value)));
            grid.PerformColumnHeaderClick(grid.Columns["colUserlastname"].Index);
            Assert.IsTrue(UsersScreens.Row(grid, "colUserId", _user.usr_key) > UsersScreens.Row(grid, "colUserId", 1), "last name ascending");
            grid.PerformColumnHeaderClick(grid.Columns["colUserlastname"].Index);
            Assert.IsTrue(UsersScreens.Row(grid, "colUserId", _user.usr_key) < UsersScreens.Row(grid, "colUserId", 1), "last name descending");

            UsersScreens.Click("btnPDF");

            _pdf = Browser.Download();
            string text = UsersScreens.PdfText(_pdf);
            // The legend's tab separators stay as literal \t in the extracted text, because
            // PdfText does not unescape PDF strings.
            StringAssert.Contains(text, "F3\\t=\\tVolontariato");
            StringAssert.Contains(text, "F3\nZzzzj22\nUtente\nPresente\nzzj22@example.org\n");
        }
    }
}
