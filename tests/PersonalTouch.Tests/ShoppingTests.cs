/*
 * Tests cover the shopping list window, checking its ListView against tblShopList. Choose sets a
 * combo box's selected item and pumps messages so its change handlers run before the next step;
 * Add chooses category, item and size in that order, then clicks Add. Listed and Stored both
 * reduce rows to a name plus "+" when ticked, sorted, so the two can be compared directly. The
 * shopping field holds the window under test and is reassigned after each Restart.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Personal_Touch;
using Xunit;

namespace PersonalTouch.Tests
{
	public class ShoppingTests : IDisposable
	{
		private readonly Ui ui = new Ui();
		private frmShoppingSingleton shopping;

		public void Dispose()
		{
			ui.Dispose();
		}

		private void Choose(string combo, string text)
		{
			// The value must match an entry already in the combo box's list; Pump lets the
			// selection handlers run before the next choice.
			Ui.Get<ComboBox>(shopping, combo).SelectedItem = text;
			Ui.Pump();
		}

		private void Add(string category, string item, string size)
		{
			Choose("cmbCategory", category);
			Choose("cmbItem", item);
			Choose("cmbSize", size);
			Ui.Click(shopping, "btnAdd");
		}

		private ListView List
		{
			get { return Ui.Get<ListView>(shopping, "listView1"); }
		}

		private string[] Listed()
		{
			// Only the text before the first space is kept, e.g. a row shown as "Milk ..." becomes
			// "Milk", or "Milk+" when ticked.
			return List.Items.Cast<ListViewItem>().Select(i => i.Text.Split(' ')[0] + (i.Checked ? "+" : "")).OrderBy(t => t).ToArray();
		}

		/// <summary>
		/// where is appended verbatim after the table name, so it is either empty or a full WHERE
		/// clause.
		/// </summary>
		private static string[] Stored(string where = "")
		{
			return Ui.Query("SELECT MerchName, Purchased FROM tblShopList " + where).Rows.Cast<DataRow>()
				.Select(r => r[0] + (Convert.ToInt32(r[1]) == 1 ? "+" : "")).OrderBy(t => t).ToArray();
		}

		private void Select(string name)
		{
			// Focusing, not ticking, is how the test picks the row that Update and Delete then act
			// on.
			List.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith(name + " ")).Focused = true;
		}

		[Fact]
		public void TheListFiltersAndKeepsItsTicks()
		{
			Ui.Start("radioShoppingList");
			shopping = Ui.Open<frmShoppingSingleton>();
			// Add while the category is still View All is refused and stores nothing.
			Ui.Click(shopping, "btnAdd");
			Assert.Equal("Please select a Category other than 'View All'", ui.Messages.Single());
			Assert.Empty(Stored());

			Add("Food", "Milk", "2");
			Add("Food", "Eggs", "1");
			Add("Clothing", "Socks", "3");
			// Each row stores size, food group and category ID; Socks has no food group, so its
			// entry shows two spaces, "3  1".
			Assert.Equal("2 Dairy 2,1 Protein 2,3  1", string.Join(",", Ui.Query("SELECT Size, FoodGroup, CategoryID FROM tblShopList ORDER BY ID").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2])));
			Choose("cmbCategory", "Food");
			Assert.Equal(new[] { "Eggs", "Milk" }, Listed());
			Choose("cmbItem", "Milk");
			Assert.Equal(new[] { "Milk" }, Listed());
			// Choosing an item narrows the list to it and shows lblMsg.
			Assert.True(Ui.Get<Label>(shopping, "lblMsg").Visible);
			Choose("cmbCategory", "View All");
			Assert.Equal(new[] { "Eggs", "Milk", "Socks" }, Listed());

			// Ticking Eggs while View All is shown switches the category combo to Food.
			List.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith("Eggs ")).Checked = true;
			Ui.Pump();
			Assert.Equal("Food", Ui.Get<ComboBox>(shopping, "cmbCategory").Text);
			Add("Food", "Cheese", "4");
			// Eggs stays ticked in the table after another item is added.
			Assert.Equal(new[] { "Cheese", "Eggs+", "Milk" }, Stored("WHERE CategoryID = 2"));

			// After a simulated relaunch the list reloads with ticks kept and View All chosen;
			// every message after the first is the single days-left warning.
			Ui.Restart();
			Ui.Start("radioShoppingList");
			shopping = Ui.Open<frmShoppingSingleton>();
			Assert.Equal(new[] { "Cheese", "Eggs+", "Milk", "Socks" }, Listed());
			Assert.Equal("View All", Ui.Get<ComboBox>(shopping, "cmbCategory").Text);
			Assert.Equal(new[] { "There Are Only 30 Days Left To The Evaluation Period." }, ui.Messages.Skip(1));
		}

		[Fact]
		public void UpdateAndTheDeletesLeaveTheDatabaseMatchingTheList()
		{
			Ui.Start("radioShoppingList");
			shopping = Ui.Open<frmShoppingSingleton>();
			Add("Food", "Milk", "2");
			Add("Food", "Eggs", "1");
			Add("Clothing", "Socks", "3");
			Add("Clothing", "Shirts", "1");
			Choose("cmbCategory", "Food");
			List.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith("Milk ")).Checked = true;
			Ui.Pump();
			Choose("cmbItem", "Eggs");
			// Eggs is chosen in cmbItem and focused in the list, then resized to 12; Milk keeps
			// its tick and size.
			Select("Eggs");
			Choose("cmbSize", "12");
			Ui.Click(shopping, "btnUpdate");
			Assert.Equal("Eggs 12,Milk+ 2", string.Join(",", Ui.Query("SELECT MerchName, Size, Purchased FROM tblShopList WHERE CategoryID = 2 ORDER BY MerchName").Rows.Cast<DataRow>().Select(r => r[0] + (Convert.ToInt32(r[2]) == 1 ? "+ " : " ") + r[1])));

			Choose("cmbCategory", "View All");
			Select("Socks");
			// Update under View All is refused and leaves the clothing rows as they were.
			Ui.Click(shopping, "btnUpdate");
			Assert.Equal("Please select a Category other than 'View All'", ui.Messages.Last());
			Assert.Equal(new[] { "Shirts", "Socks" }, Stored("WHERE CategoryID = 1"));
			Select("Milk");
			// Delete removes the focused Milk row from both list and table.
			Ui.Click(shopping, "btnDelete");
			Assert.Equal(new[] { "Eggs", "Shirts", "Socks" }, Listed());
			Assert.Equal(Listed(), Stored());

			Choose("cmbCategory", "Clothing");
			List.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith("Socks ")).Checked = true;
			Ui.Pump();
			// menuItem8 removes the ticked Socks from list and table; Eggs, outside the shown
			// category, stays stored.
			Ui.Click(shopping, "menuItem8");
			Assert.Equal(new[] { "Shirts" }, Listed());
			Assert.Equal(new[] { "Eggs", "Shirts" }, Stored());

			Choose("cmbCategory", "View All");
			// menuItem7 under View All empties both the list and the table.
			Ui.Click(shopping, "menuItem7");
			Assert.Empty(Listed());
			Assert.Empty(Stored());
		}
	}
}
