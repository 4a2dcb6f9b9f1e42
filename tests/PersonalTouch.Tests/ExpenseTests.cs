/*
 * Drives the expense windows as a user would, through named controls and menu items. Each test
 * checks what the grid, the total box, the detail list and the message list show, along with the
 * rows in tblExpense, tblBalance and tblDates. The static Add helper fills and saves a new
 * expense, Listed reads the grid's expense names in view order, and View switches the window to a
 * radio button and an optional schedule. Each test begins with Ui.Start("radioExpense") on a fresh
 * instance, and Dispose runs after each one.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Personal_Touch;
using Xunit;

namespace PersonalTouch.Tests
{
	public class ExpenseTests : IDisposable
	{
		private readonly Ui ui = new Ui();

		public void Dispose()
		{
			ui.Dispose();
		}

		// Options > Add New on the Expenses window, filled and saved as a user would.
		public static void Add(string type, string schedule, string name, string note, string due, string weekday = null)
		{
			Ui.Click(Ui.Open<frmExpSingleton>(), "menuItem4");
			frmAddEditSingleton form = Ui.Open<frmAddEditSingleton>();
			// The type names the radio button, so "Payment" becomes "radioPayment"; a null
			// schedule or weekday leaves that combo box as it is.
			Ui.Click(form, "radio" + type);
			if (schedule != null)
			{
				Ui.Get<ComboBox>(form, "cmbSchedule").SelectedItem = schedule;
			}
			if (weekday != null)
			{
				Ui.Get<ComboBox>(form, "cmbDays").SelectedItem = weekday;
			}
			Ui.Type(form, "txtExpenseName", name);
			Ui.Type(form, "txtNote", note);
			Ui.Type(form, "txtDue", due);
			// Every expense added here gets a balance of 1000.
			Ui.Type(form, "txtBalance", "1000");
			Ui.Click(form, "btnSave");
		}

		public static string[] Listed(frmExpSingleton expenses)
		{
			// Reads the Debt column through the grid's DataView, so the order follows the view's
			// sort and filter.
			return ((DataView)Ui.Get<DataGrid>(expenses, "dataGrid1").DataSource).Cast<DataRowView>().Select(r => r["Debt"].ToString()).ToArray();
		}

		private static void View(frmExpSingleton expenses, string radio, string schedule = null)
		{
			Ui.Click(expenses, radio);
			if (schedule != null)
			{
				Ui.Get<ComboBox>(expenses, "cmbSchedule").SelectedItem = schedule;
			}
			Ui.Pump();
		}

		[Fact]
		public void EachViewListsItsExpensesWithTheirTotal()
		{
			Ui.Start("radioExpense");
			frmExpSingleton expenses = Ui.Open<frmExpSingleton>();
			Add("Payment", "Monthly", "Rent", "flat", "250.00");
			Add("Payment", "Weekly", "Cleaner", "house", "100", "Wednesday");
			Add("Personal", null, "Lunch", "Cafe", "40");
			Add("Business", null, "Paper", "Office", "15.50");
			string today = DateTime.Today.ToShortDateString();
			// Monthly puts today in DueDate1, Weekly puts the weekday name in DueDate1, and
			// Personal and Business put today in DueDate2, with the other date left empty.
			DataTable dates = Ui.Query("SELECT E.Debt, D.DueDate1, D.DueDate2 FROM tblExpense E JOIN tblDates D ON E.ID = D.ID ORDER BY E.Debt");
			Assert.Equal(new[] { "Cleaner Wednesday  ", "Lunch   " + today, "Paper   " + today, "Rent " + today + "  " },
				dates.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2]));
			Assert.Empty(ui.Messages);

			View(expenses, "radioPayments", "All");
			Assert.Equal(new[] { "Cleaner", "Rent" }, Listed(expenses));
			// All payments: 250.00 + 100 = $350.00.
			Assert.Equal("$350.00", Ui.Get<TextBox>(expenses, "txtTotal").Text);
			View(expenses, "radioPayments", "Weekly");
			Assert.Equal(new[] { "Cleaner" }, Listed(expenses));
			View(expenses, "radioBusiness");
			Assert.Equal(new[] { "Paper" }, Listed(expenses));
			Assert.Equal("$15.50", Ui.Get<TextBox>(expenses, "txtTotal").Text);
			View(expenses, "radioPersonal");
			Assert.Equal(new[] { "Lunch" }, Listed(expenses));
			Assert.Equal("$40.00", Ui.Get<TextBox>(expenses, "txtTotal").Text);
			Assert.Empty(ui.Messages);
		}

		[Fact]
		public void APersonalExpenseIsShownEditedAndDeleted()
		{
			Ui.Start("radioExpense");
			frmExpSingleton expenses = Ui.Open<frmExpSingleton>();
			Add("Personal", null, "Lunch", "Cafe", "40");
			View(expenses, "radioPersonal");

			Ui.Click(expenses, "menuItem12");
			string[] details = Ui.Get<ListBox>(expenses, "lstDetails").Items.Cast<string>().ToArray();
			Assert.Contains("Amount Due:          40", details);
			Assert.Contains("Note:                     Cafe", details);
			Assert.Contains("2nd Due Date:         " + DateTime.Today.ToShortDateString(), details);
			Ui.Click(expenses, "button1");

			Ui.Click(expenses, "menuItem3");
			frmAddEditSingleton form = Ui.Open<frmAddEditSingleton>();
			Assert.Equal("Lunch", Ui.Get<TextBox>(form, "txtExpenseName").Text);
			Assert.Equal("Cafe", Ui.Get<TextBox>(form, "txtNote").Text);
			Assert.True(Ui.Get<RadioButton>(form, "radioPersonal").Checked);
			Ui.Type(form, "txtDue", "42");
			Ui.Click(form, "btnSave");
			// Editing keeps the same record, so the single personal expense now totals $42.00
			// instead of $40.00.
			Assert.Equal("$42.00", Ui.Get<TextBox>(expenses, "txtTotal").Text);

			// Delete Item on the form of a new expense deletes nothing, not the expense edited before.
			Ui.Click(expenses, "menuItem4");
			Ui.Click(form, "menuItem8");
			Assert.Equal(1, Ui.Query("SELECT * FROM tblExpense").Rows.Count);

			Ui.Click(expenses, "menuItem5");
			// The confirmation is the last of the two messages, and deleting removes the expense
			// from both tblExpense and tblBalance.
			Assert.Equal(2, ui.Messages.Count);
			Assert.Equal("Are You Sure You Want To Delete The Current Item?", ui.Messages.Last());
			Assert.Empty(Listed(expenses));
			Assert.Equal(0, Ui.Query("SELECT * FROM tblExpense").Rows.Count);
			Assert.Equal(0, Ui.Query("SELECT * FROM tblBalance").Rows.Count);
		}

		[Fact]
		public void TheDefaultViewIsRestoredWhenTheWindowOpensAnew()
		{
			Ui.Start("radioExpense");
			frmExpSingleton expenses = Ui.Open<frmExpSingleton>();
			Add("Business", null, "Paper", "Office", "15");
			View(expenses, "radioBusiness");
			// Marks the Business view as the default; after Restart, a newly opened window must
			// come back in that view with the box still checked.
			Ui.Click(expenses, "chkDefault");

			Ui.Restart();
			Ui.Start("radioExpense");
			expenses = Ui.Open<frmExpSingleton>();
			Assert.True(Ui.Get<RadioButton>(expenses, "radioBusiness").Checked);
			Assert.True(Ui.Get<CheckBox>(expenses, "chkDefault").Checked);
			Assert.Equal(new[] { "Paper" }, Listed(expenses));
		}

		[Fact]
		public void AWrongEntryIsRefusedWithItsMessageAndCanBeCorrected()
		{
			Ui.Start("radioExpense");
			Add("Payment", "Monthly", "Rent", "flat", "lots");
			// An amount that is not a number is refused with one message, the form stays open and
			// nothing reaches tblExpense.
			Assert.Equal("You have entered an invalid dollar amount.", ui.Messages.Single());
			frmAddEditSingleton form = Ui.Open<frmAddEditSingleton>();
			Assert.True(form.Visible);
			Assert.Equal(0, Ui.Query("SELECT * FROM tblExpense").Rows.Count);

			// A blank amount is saved as 0.00; after an empty name, the same form saves the corrected expense.
			Add("Payment", "Monthly", "Gym", "club", "");
			Add("Payment", "Monthly", "", "flat", "250");
			Assert.Equal("Please enter a Provider Name for your password.", ui.Messages.Last());
			Ui.Click(form, "radioPayment");
			Ui.Get<ComboBox>(form, "cmbSchedule").SelectedItem = "Monthly";
			Ui.Type(form, "txtExpenseName", "Rent");
			Ui.Type(form, "txtDue", "250");
			Ui.Click(form, "btnSave");
			// Only the refused amount and the empty name raised messages; the blank amount for Gym
			// saved silently.
			Assert.Equal(2, ui.Messages.Count);
			Assert.False(form.Visible);
			// Gym takes ID 1 with amount 0.00 and balance 1000; Rent, saved from the corrected
			// form, takes ID 2 with 250 and a balance of 0.00.
			Assert.Equal(new[] { "1 Gym 0.00 1000", "2 Rent 250 0.00" }, Ui.Query("SELECT E.ID, E.Debt, B.AmountDue, B.Balance FROM tblExpense E JOIN tblBalance B ON E.ID = B.ID ORDER BY E.ID")
				.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2] + " " + r[3]));
		}

		[Fact]
		public void AnExpensesAddressIsSavedAndShownAgain()
		{
			Ui.Start("radioExpense");
			frmExpSingleton expenses = Ui.Open<frmExpSingleton>();
			Add("Payment", "Monthly", "Car", "loan", "300");
			Add("Payment", "Monthly", "Rent", "flat", "250");
			View(expenses, "radioPayments", "Monthly");
			DataGrid grid = Ui.Get<DataGrid>(expenses, "dataGrid1");

			// The address is saved for the second grid row only.
			grid.CurrentRowIndex = 1;
			Ui.Click(expenses, "menuItem9");
			frmAddressSingleton address = Ui.Open<frmAddressSingleton>();
			Ui.Type(address, "txtAddress", "1 Main St");
			Ui.Type(address, "txtPhone", "555-0100");
			Ui.Type(address, "txtEMail", "rent@example.com");
			Ui.Click(address, "btnSave");
			Ui.Click(address, "btnClose");
			Assert.False(address.Visible);

			grid.CurrentRowIndex = 0;
			Ui.Click(expenses, "menuItem9");
			// The first row has no address of its own, so its fields come back empty.
			Assert.Equal("", Ui.Get<TextBox>(address, "txtAddress").Text);
			Assert.Equal("", Ui.Get<TextBox>(address, "txtPhone").Text);

			grid.CurrentRowIndex = 1;
			Ui.Click(expenses, "menuItem9");
			Assert.Equal("1 Main St", Ui.Get<TextBox>(address, "txtAddress").Text);
			Assert.Equal("555-0100", Ui.Get<TextBox>(address, "txtPhone").Text);
			Assert.Equal("rent@example.com", Ui.Get<TextBox>(address, "txtEMail").Text);
			// Close had hidden the window; after menuItem9 it is visible again, showing the second
			// row's address.
			Assert.True(address.Visible);
		}
	}
}
