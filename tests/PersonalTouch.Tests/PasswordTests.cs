/*
 * Tests drive the password window through the shared Ui helper: each test opens the main window on
 * its Passwords option, then adds, edits, searches, shows and deletes entries through menu items.
 * Results are read back from both the grid's bound DataView and the tblPassword table. The
 * passwords field holds the window opened in the test and must be set before Options, Add or
 * Listed run, since each reads controls from it. Message boxes are caught and answered Yes by the
 * Ui instance, so assertions read the last entry of its Messages list.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Personal_Touch;
using Xunit;

namespace PersonalTouch.Tests
{
	public class PasswordTests : IDisposable
	{
		private readonly Ui ui = new Ui();
		/// <summary>
		/// Null until each test assigns it right after Ui.Start.
		/// </summary>
		private frmPasswordSingleton passwords;

		public void Dispose()
		{
			ui.Dispose();
		}

		// Options > Add Password or Edit Current: the window asks for a second click once it has opened the form before.
		private frmAddEditPassSingleton Options(string menu)
		{
			Ui.Click(passwords, menu);
			if (!Application.OpenForms.OfType<frmAddEditPassSingleton>().Any(f => f.Visible))
			{
				Ui.Click(passwords, menu);
			}
			return Ui.Open<frmAddEditPassSingleton>();
		}

		/// <summary>
		/// Fills the add form with a fixed 24-character account number; the test later finds only
		/// its first 20 characters stored in tblPassword.
		/// </summary>
		private void Add(string provider, string logon)
		{
			frmAddEditPassSingleton form = Options("menuItem4");
			Ui.Type(form, "txtProvider", provider);
			Ui.Type(form, "txtLogon", logon);
			Ui.Type(form, "txtAccountNo", "123456789012345678901234");
			Ui.Click(form, "btnSave");
		}

		/// <summary>
		/// Flattens each row of the grid's DataView, in the view's order, to Provider/Logon/Descr,
		/// so an empty description ends in a slash, e.g. "Al's Mail/al/".
		/// </summary>
		private string[] Listed()
		{
			return ((DataView)Ui.Get<DataGrid>(passwords, "dataGrid1").DataSource).Cast<DataRowView>().Select(r => r["Provider"] + "/" + r["Logon"] + "/" + r["Descr"]).ToArray();
		}

		[Fact]
		public void PasswordsAreAddedEditedSearchedShownAndDeleted()
		{
			Ui.Start("radioPassword");
			passwords = Ui.Open<frmPasswordSingleton>();
			// With no rows yet, menuItem6 (the delete item used again below) only reports that
			// there is nothing to edit.
			Ui.Click(passwords, "menuItem6");
			Assert.Equal("There is no available Data to Edit", ui.Messages.Last());

			Add("Zeta Bank", "zed");
			Assert.True(passwords.Visible);
			Add("Al's Mail", "al");
			// Al's Mail is listed first although it was added second, so the listed order is not
			// insertion order.
			Assert.Equal(new[] { "Al's Mail/al/", "Zeta Bank/zed/" }, Listed());
			Assert.Equal("12345678901234567890", Ui.Query("SELECT Account FROM tblPassword").Rows[0]["Account"]);
			Assert.Equal(7, Ui.Get<DataGrid>(passwords, "dataGrid1").TableStyles[0].GridColumnStyles.Count);

			// Row 1 is Zeta Bank in the listed order, and the edit form opens with that provider
			// filled in.
			Ui.Get<DataGrid>(passwords, "dataGrid1").CurrentRowIndex = 1;
			frmAddEditPassSingleton form = Options("menuItem5");
			Assert.Equal("Zeta Bank", Ui.Get<TextBox>(form, "txtProvider").Text);
			Ui.Type(form, "txtDescription", "savings");
			Ui.Click(form, "btnSave");
			Assert.Equal(new[] { "Al's Mail/al/", "Zeta Bank/zed/savings" }, Listed());

			// Typing in the search box must move the current row without raising any message box.
			int shown = ui.Messages.Count;
			Ui.Type(passwords, "txtSearch", "Al'");
			Assert.Equal(0, Ui.Get<DataGrid>(passwords, "dataGrid1").CurrentRowIndex);
			Assert.Equal(shown, ui.Messages.Count);
			// Focus is set first so the test can check it is still in the search box after the
			// grid's current row moves.
			Ui.Get<TextBox>(passwords, "txtSearch").Focus();
			Ui.Type(passwords, "txtSearch", "Ze");
			Assert.Equal(1, Ui.Get<DataGrid>(passwords, "dataGrid1").CurrentRowIndex);
			Assert.True(Ui.Get<TextBox>(passwords, "txtSearch").Focused);
			// menuItem11 fills lstDetails for the current row; button1 is clicked once the lines
			// are checked.
			Ui.Click(passwords, "menuItem11");
			ListBox details = Ui.Get<ListBox>(passwords, "lstDetails");
			Assert.Contains("Description:    savings", details.Items.Cast<string>());
			Assert.Contains("Logon:           zed", details.Items.Cast<string>());
			Ui.Click(passwords, "button1");

			// Deleting row 0 asks for confirmation naming its provider; Ui answers Yes, so only
			// Zeta Bank remains.
			Ui.Get<DataGrid>(passwords, "dataGrid1").CurrentRowIndex = 0;
			Ui.Click(passwords, "menuItem6");
			Assert.Equal("Are You Sure You Want To Delete Al's Mail?", ui.Messages.Last());
			Assert.Equal(new[] { "Zeta Bank/zed/savings" }, Listed());
		}

		[Fact]
		public void AnEmptyProviderIsNotSaved()
		{
			Ui.Start("radioPassword");
			passwords = Ui.Open<frmPasswordSingleton>();
			// An empty provider raises a message, stores no row and leaves the add form visible.
			Add("", "nobody");
			Assert.Equal("Please enter a Provider Name for your password.", ui.Messages.Last());
			Assert.Equal(0, Ui.Query("SELECT * FROM tblPassword").Rows.Count);
			Assert.True(Ui.Open<frmAddEditPassSingleton>().Visible);
		}
	}
}
