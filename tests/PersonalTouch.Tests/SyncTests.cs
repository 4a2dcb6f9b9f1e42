/*
 * Tests the sync window against a second SQL Server Compact file in a server folder under the test
 * directory, whose location reaches the program through the PTOUCH_SERVER environment variable.
 * The server tables are created here with one seeded expense, and Synchronize and Pull are clicked
 * before and after the variable is set. Dispose clears the variable before the Ui cleanup so a
 * later test does not inherit it.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Personal_Touch;
using Xunit;

namespace PersonalTouch.Tests
{
	public class SyncTests : IDisposable
	{
		private readonly Ui ui = new Ui();
		/// <summary>
		/// Relative to the per-test working directory that Ui sets.
		/// </summary>
		private const string Server = "server/PTouch.sdf";

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("PTOUCH_SERVER", null);
			ui.Dispose();
		}

		/// <summary>
		/// Debt names sorted, read from the local file by default or from Server when given.
		/// </summary>
		private static string[] Debts(string database = "PTouch.sdf")
		{
			return Ui.Query("SELECT Debt FROM tblExpense ORDER BY Debt", database).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
		}

		[Fact]
		public void SynchronizeAndPullExchangeExpensesWithTheServer()
		{
			Directory.CreateDirectory("server");
			new SqlCeEngine("Data Source = " + Server).CreateDatabase();
			Ui.Execute("CREATE TABLE tblExpense (ID INT, Debt nvarchar(50), Note NText, FinanceType NText, ScheduleType NText, rowguid UniqueIdentifier)", Server);
			Ui.Execute("CREATE TABLE tblBalance (ID INT, Balance NText, AmountDue NText)", Server);
			Ui.Execute("CREATE TABLE tblDates (ID INT, DueDate1 NText, DueDate2 NText)", Server);
			Ui.Execute("INSERT INTO tblExpense (ID, Debt, Note, FinanceType, ScheduleType) VALUES (50, 'Server Rent', 'flat', 'Payment', 'Monthly')", Server);
			Ui.Execute("INSERT INTO tblBalance VALUES (50, '900', '300')", Server);
			Ui.Execute("INSERT INTO tblDates VALUES (50, '1/1/2027', ' ')", Server);

			// One local expense of 50 is added first; button1 on the main window opens the sync
			// form.
			frmMain main = Ui.Start("radioExpense");
			frmExpSingleton expenses = Ui.Open<frmExpSingleton>();
			ExpenseTests.Add("Payment", "Monthly", "Local Phone", "cell", "50");
			Ui.Click(main, "button1");
			frmSync sync = Ui.Open<frmSync>();

			// While PTOUCH_SERVER is unset, Synchronize and then Pull each show one message, and
			// the local table keeps only its own row.
			Ui.Click(sync, "btnSynchronize");
			Assert.Equal("The server can't be reached: PTOUCH_SERVER is not set.", ui.Messages.Last());
			Ui.Click(sync, "btnPull");
			Assert.Equal(2, ui.Messages.Count);
			Assert.Equal(new[] { "Local Phone" }, Debts());

			Environment.SetEnvironmentVariable("PTOUCH_SERVER", Path.GetFullPath("server"));
			// Once the variable is set, Synchronize adds no message and leaves both files with
			// both expenses, the balance row copied to the server too.
			Ui.Click(sync, "btnSynchronize");
			Assert.Equal(2, ui.Messages.Count);
			Assert.Equal(new[] { "Local Phone", "Server Rent" }, Debts());
			Assert.Equal(new[] { "Local Phone", "Server Rent" }, Debts(Server));
			Assert.Equal(2, Ui.Query("SELECT * FROM tblBalance", Server).Rows.Count);
			// The payments total is the server row's 300 due plus the local 50, giving $350.00.
			Ui.Click(expenses, "radioPayments");
			Assert.Equal("$350.00", Ui.Get<System.Windows.Forms.TextBox>(expenses, "txtTotal").Text);

			// A row added on the server alone arrives on the next Synchronize.
			Ui.Execute("INSERT INTO tblExpense (ID, Debt) VALUES (51, 'Server Water')", Server);
			Ui.Click(sync, "btnSynchronize");
			Assert.Equal(2, ui.Messages.Count);
			Assert.Equal(new[] { "Local Phone", "Server Rent", "Server Water" }, Debts());

			// Pull drops the local copy of a row deleted on the server.
			Ui.Execute("DELETE FROM tblExpense WHERE ID = 50", Server);
			Ui.Click(sync, "btnPull");
			Assert.Equal(2, ui.Messages.Count);
			Assert.Equal(new[] { "Local Phone", "Server Water" }, Debts());
			// Close hides the sync form rather than leaving it shown.
			Ui.Click(sync, "btnClose");
			Assert.False(sync.Visible);
		}
	}
}
