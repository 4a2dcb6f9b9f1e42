/*
 * Tests cover the main window and the program as a whole: startup through the static Main,
 * first-run creation of PTouch.sdf and its default rows, the evaluation period kept in
 * tblRegister, registration, the About text, and moving between windows by their menus. Each test
 * gets a fresh Ui, giving it an empty working directory and reset static fields, so each test's
 * database starts absent. Message box texts collect in ui.Messages in the order shown.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Personal_Touch;
using Xunit;

namespace PersonalTouch.Tests
{
	public class ProgramTests : IDisposable
	{
		private readonly Ui ui = new Ui();

		public void Dispose()
		{
			ui.Dispose();
		}

		[Fact]
		public void StartsToTheMainWindowAndExits()
		{
			// Main does not return while its window is open, so a timer on the same thread reads
			// the window 100 ms in, records its texts and clicks menuItem6 to exit.
			string[] seen = null;
			Timer look = new Timer { Interval = 100 };
			look.Tick += delegate
			{
				// Stopped first so the check runs once even while the loop keeps pumping.
				look.Stop();
				frmMain main = Ui.Open<frmMain>();
				// The icon is reduced to a marker string so the whole array compares by value.
				seen = new[] { main.Text, Ui.Get<Control>(main, "radioExpense").Text, Ui.Get<Control>(main, "radioPassword").Text,
					Ui.Get<Control>(main, "radioShoppingList").Text, Ui.Get<MenuItem>(main, "menuItem3").MenuItems[2].Text,
					Ui.Get<MenuItem>(main, "menuItem7").MenuItems[0].Text, main.Icon == null ? null : "icon" };
				Ui.Get<MenuItem>(main, "menuItem6").PerformClick();
			};
			look.Start();
			// Main is static and non-public, so it is reached by reflection and called with no
			// arguments.
			typeof(frmMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
			Assert.Equal(new[] { "Personal Touch", "Expenses", "Passwords", "Shopping List", "Shopping List", "About", "icon" }, seen);
			Assert.Empty(Application.OpenForms.OfType<frmMain>());
		}

		[Fact]
		public void FirstUseCreatesTheDatabaseWithItsDefaultLists()
		{
			Ui.Start("radioExpense");
			Assert.True(File.Exists("PTouch.sdf"));
			Assert.Equal(4, Ui.Query("SELECT * FROM tblCategory").Rows.Count);
			Assert.Equal(61, Ui.Query("SELECT * FROM tblSize").Rows.Count);
			Assert.Equal(23, Ui.Query("SELECT * FROM tblSizeDescr").Rows.Count);
			DataTable items = Ui.Query("SELECT MerchName, FoodGroup, CategoryID FROM tblMerchandise");
			Assert.Equal(34, items.Rows.Count);
			// Each sample item's food group is looked up by name in the loaded table; Shirts, not
			// a food, carries NoValue.
			Assert.Equal(new[] { "Dairy", "Protein", "Produce", "Grain", "NoValue" },
				new[] { "Milk", "Eggs", "Fruits", "Cereal", "Shirts" }.Select(n => items.Select("MerchName = '" + n + "'")[0]["FoodGroup"].ToString()));
			Assert.Equal(12, items.Select("CategoryID = 2").Length);
			DataRow reg = Ui.Query("SELECT RegKey, EvalEnd FROM tblRegister").Rows[0];
			Assert.Equal("000000000000", reg["RegKey"]);
			// The end date is stored as text: today plus 31 days in the current culture's short
			// date form.
			Assert.Equal(DateTime.Now.AddDays(31).ToShortDateString(), reg["EvalEnd"]);
			Assert.Empty(Application.OpenForms.OfType<frmProgress>());
			Assert.Empty(ui.Messages);
		}

		[Fact]
		public void EvaluationWarnsOfTheDaysLeftThenClosesTheProgramOnceEnded()
		{
			// Opening the first window shows no warning; the next window opened reports the days
			// left, an end 31 days ahead counting as 30 left.
			frmMain main = Ui.Start("radioExpense");
			Assert.Empty(ui.Messages);
			Ui.Click(main, "radioPassword");
			Assert.Equal(new[] { "There Are Only 30 Days Left To The Evaluation Period." }, ui.Messages);

			// With the end set to yesterday, the next window switch shows the end message and
			// disposes the main window.
			Ui.Execute("UPDATE tblRegister SET EvalEnd = '" + DateTime.Now.AddDays(-1).ToShortDateString() + "'");
			Ui.Click(main, "radioShoppingList");
			Assert.StartsWith("The Evaluation Period Has Ended.", ui.Messages.Last());
			Assert.True(main.IsDisposed);
		}

		[Fact]
		public void AWrongRegistrationKeyIsRefusedAndCancelCloses()
		{
			// The first start creates the database; Restart then clears forms and static fields as
			// a new launch would, so the second Start reads the existing file.
			Ui.Start("radioExpense");
			Ui.Restart();
			frmMain main = Ui.Start();
			Assert.True(Ui.Get<MenuItem>(main, "menuItem9").Enabled);
			Ui.Click(main, "menuItem9");
			frmRegister register = Ui.Open<frmRegister>();
			Ui.Type(register, "textBox1", "ABCDEFGHIJKL");
			Ui.Click(register, "button1");
			// A 12-letter key is refused and the stored key is left unchanged.
			Assert.Equal(new[] { "You Have Entered An Invalid Registration Key." }, ui.Messages);
			Assert.Equal("000000000000", Ui.Query("SELECT RegKey FROM tblRegister").Rows[0]["RegKey"]);
			Ui.Click(register, "button2");
			Assert.True(register.IsDisposed);
		}

		[Fact]
		public void AboutShowsThePurchaseTextAndHidesIt()
		{
			frmMain main = Ui.Start();
			Ui.Click(main, "menuItem8");
			Label about = Ui.Get<Label>(main, "labelAbout");
			Assert.True(about.Visible);
			Assert.Contains("For $6.95 To:", about.Text);
			Ui.Click(main, "btnReturnToOptions");
			Assert.False(about.Visible);
			Assert.False(Ui.Get<Button>(main, "btnReturnToOptions").Visible);
		}

		[Fact]
		public void EachWindowsViewMenuOpensAnotherAndCloseWindowHidesIt()
		{
			// Each view menu hides the current window and shows another; menuItem2 and menuItem8,
			// the close items, only hide their form.
			Ui.Start("radioExpense");
			frmExpSingleton expenses = Ui.Open<frmExpSingleton>();
			Ui.Click(expenses, "menuItem6");
			frmPasswordSingleton passwords = Ui.Open<frmPasswordSingleton>();
			Assert.True(passwords.Visible);
			Assert.False(expenses.Visible);
			Ui.Click(passwords, "menuItem9");
			frmShoppingSingleton shopping = Ui.Open<frmShoppingSingleton>();
			Assert.True(shopping.Visible);
			Ui.Click(shopping, "menuItem11");
			Assert.True(expenses.Visible);
			Ui.Click(shopping, "menuItem2");
			Assert.False(shopping.Visible);
			Ui.Click(passwords, "menuItem8");
			Assert.False(passwords.Visible);
		}
	}
}
