/*
 * A single-instance shopping-list form that fills its category, item, size and amount combo boxes
 * and its checkbox list view from ShoppingList queries, then writes adds, updates, deletes and
 * purchased flags back through ShoppingList. The Load handler must run first: it creates the
 * database, gets the data singletons and sets blnInitialLoad, which the combo handlers wait for.
 * ShopArray holds one database ID for each list row, in the same order, so every row index is also
 * an index into ShopArray. Boolean flags keep the combo and check handlers from reloading the list
 * while another handler is changing controls.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

namespace Personal_Touch
{
	public class frmShoppingSingleton: System.Windows.Forms.Form
	{
		#region	Member Variables

		clsDataAccess				clsData;
		ShoppingList				clsShop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ComboBox cmbCategory;
		private System.Windows.Forms.ComboBox cmbItem;
		private System.Windows.Forms.ComboBox cmbSize;
		private System.Windows.Forms.ComboBox cmbQuantity;
		private System.Windows.Forms.TextBox txtDescr;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;

		/// <summary>
		/// Category ID used for queries and inserts; "0" is used whenever "View All" is selected or
		/// no category name matches.
		/// </summary>
		string						strCategoryID="";
		DataTable					CategoryTable = new DataTable();

		// "Singleton Design Pattern" Private Instance
		private static frmShoppingSingleton uniqueInstance;

		/// <summary>
		/// Stays false until the first load finishes, so the SelectedIndex assignments in LoadLists
		/// do not start the combo handlers' reload logic.
		/// </summary>
		private bool				blnInitialLoad=false;
		/// <summary>
		/// When true, FindNewSelection leaves cmbItem as it is, so the item the user just picked is
		/// not replaced by a refill.
		/// </summary>
		private bool				blnItemFilter=false;
		/// <summary>
		/// When true, RetrieveList filters by category only; when false, it also filters by the
		/// food group of the selected item.
		/// </summary>
		private bool				blnFilter=false;
		/// <summary>
		/// Set while the category handler runs, so a cmbItem change raised by that handler's refill
		/// of cmbItem does not start a second selection pass.
		/// </summary>
		private bool				blnWorking=false;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader lstItem;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;

		/// <summary>
		/// Database IDs in list-row order; row i of listView1 matches ShopArray[i], and RemoveItem
		/// removes both together to keep them aligned.
		/// </summary>
		ArrayList					ShopArray= new ArrayList();
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.Form frmPass;
		private System.Windows.Forms.Form frmExp;
		private System.Windows.Forms.Label lblMsg;
		int							val=0;
		int							intCurrID=0;
		/// <summary>
		/// blnCheckOn is true while a checkbox click copies a row's values into the editors, which
		/// stops ClearAll and RetrieveList from rebuilding the list during that time. blnLoading is
		/// true while RetrieveList fills rows, so the Checked values it sets are not written back
		/// to the database.
		/// </summary>
		bool						blnCheckOn=false;
		bool						blnLoading=false;

		#endregion Member Variables

		#region Class Constructor

		public frmShoppingSingleton()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion Class Constructor

		#region Class Destructor

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#endregion Class Destructor

		#region Windows Form Designer Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmShoppingSingleton));
			this.cmbCategory = new System.Windows.Forms.ComboBox();
			this.cmbItem = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbSize = new System.Windows.Forms.ComboBox();
			this.cmbQuantity = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDescr = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.listView1 = new System.Windows.Forms.ListView();
			this.lstItem = new System.Windows.Forms.ColumnHeader();
			this.lblMsg = new System.Windows.Forms.Label();
			this.cmbCategory.Location = new System.Drawing.Point(8, 128);
			this.cmbCategory.Size = new System.Drawing.Size(120, 22);
			this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
			this.cmbItem.Location = new System.Drawing.Point(136, 128);
			this.cmbItem.Size = new System.Drawing.Size(96, 22);
			this.cmbItem.SelectedIndexChanged += new System.EventHandler(this.cmbItem_SelectedIndexChanged);
			this.label1.Location = new System.Drawing.Point(8, 112);
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.Text = "Category";
			this.label2.Location = new System.Drawing.Point(136, 112);
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.Text = "Item";
			this.cmbSize.Location = new System.Drawing.Point(8, 168);
			this.cmbSize.Size = new System.Drawing.Size(48, 22);
			this.cmbSize.SelectedIndexChanged += new System.EventHandler(this.cmbSize_SelectedIndexChanged);
			this.cmbQuantity.Location = new System.Drawing.Point(60, 168);
			this.cmbQuantity.Size = new System.Drawing.Size(72, 22);
			this.label3.Location = new System.Drawing.Point(8, 152);
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.Text = "Wt./Amt.";
			this.label4.Location = new System.Drawing.Point(64, 152);
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.Text = "Units/Sz.";
			this.txtDescr.Location = new System.Drawing.Point(136, 168);
			this.txtDescr.Multiline = true;
			this.txtDescr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescr.Size = new System.Drawing.Size(96, 24);
			this.txtDescr.Text = "";
			this.label5.Location = new System.Drawing.Point(144, 152);
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.Text = "Description";
			this.btnAdd.Location = new System.Drawing.Point(8, 200);
			this.btnAdd.Size = new System.Drawing.Size(64, 24);
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnUpdate.Location = new System.Drawing.Point(88, 200);
			this.btnUpdate.Size = new System.Drawing.Size(64, 24);
			this.btnUpdate.Text = "Update";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			this.btnDelete.Location = new System.Drawing.Point(168, 200);
			this.btnDelete.Size = new System.Drawing.Size(64, 24);
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem9);
			this.mainMenu1.MenuItems.Add(this.menuItem3);
			this.menuItem1.MenuItems.Add(this.menuItem2);
			this.menuItem1.Text = "&Close";
			this.menuItem2.Text = "&Close Window";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			this.menuItem9.MenuItems.Add(this.menuItem11);
			this.menuItem9.MenuItems.Add(this.menuItem10);
			this.menuItem9.Text = "&View";
			this.menuItem11.Text = "&Expenses";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			this.menuItem10.Text = "&Passwords";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			this.menuItem3.MenuItems.Add(this.menuItem4);
			this.menuItem3.MenuItems.Add(this.menuItem7);
			this.menuItem3.MenuItems.Add(this.menuItem8);
			this.menuItem3.MenuItems.Add(this.menuItem5);
			this.menuItem3.MenuItems.Add(this.menuItem6);
			this.menuItem3.Text = "&Options";
			this.menuItem4.Text = "&Add To List";
			this.menuItem4.Click += new System.EventHandler(this.btnAdd_Click);
			this.menuItem7.Text = "&Clear List";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			this.menuItem8.Text = "Delete Checked &Items";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			this.menuItem5.Text = "&Delete Selected";
			this.menuItem5.Click += new System.EventHandler(this.btnDelete_Click);
			this.menuItem6.Text = "&Update";
			this.menuItem6.Click += new System.EventHandler(this.btnUpdate_Click);
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.Add(this.lstItem);
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(8, 8);
			this.listView1.Size = new System.Drawing.Size(224, 104);
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView1_ItemCheck);
			this.lstItem.Text = "Items To Purchase";
			this.lstItem.Width = 400;
			this.lblMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblMsg.ForeColor = System.Drawing.Color.Red;
			this.lblMsg.Location = new System.Drawing.Point(24, 232);
			this.lblMsg.Size = new System.Drawing.Size(192, 16);
			this.lblMsg.Text = "List is Filtered By Food Group";
			this.lblMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblMsg.Visible = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.ControlBox = false;
			this.Controls.Add(this.lblMsg);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtDescr);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmbQuantity);
			this.Controls.Add(this.cmbSize);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbItem);
			this.Controls.Add(this.cmbCategory);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "Shopping List";
			this.Load += new System.EventHandler(this.frmShoppingSingleton_Load);
		}
		#endregion Windows Form Designer Generated Code

		#region	Singleton Definition
		/// <summary>
		/// The first call creates the form; every later call returns that same instance.
		/// </summary>
		public static frmShoppingSingleton GetInstance()
		{
			if (uniqueInstance == null)
			{
				uniqueInstance = new frmShoppingSingleton();				
			}
			return uniqueInstance;
		}
		#endregion	Singleton Definition
		
		#region Class Methods
		private void frmShoppingSingleton_Load(object sender, System.EventArgs e)
		{
			// GetDefaults must run first because it sets clsData and clsShop and creates the
			// database.
			GetList(GetDefaults());
			blnInitialLoad=true;
		}

		private DataSet GetDefaults()
		{
			clsData				=clsDataAccess.GetInstance();
			clsData.CreateDB	();
			
			clsShop				= ShoppingList.GetInstance();	
			return clsShop.ReadDefaults();
		}

		private void GetList(DataSet ShopSet)
		{
			string				strCategoryName="";
			string				strFoodGroup="";
			string				strItem="";
			
			DataTable InitialShopTable	= ShopSet.Tables["Default"];
			// Only the last row's values are kept; if the table is empty, all three stay "" and
			// the "" case below reads everything.
			foreach(DataRow presRow in InitialShopTable.Rows)
			{
				strCategoryName		= presRow["CategoryName"].ToString();
				strFoodGroup		= presRow["FoodGroup"].ToString();
				strItem				= presRow["MerchName"].ToString();
			}
			
			switch(strCategoryName)
			{
				case "Food":
					break;	
					
				case "clothing":
					break;
					
				case "cleaning":
					break;

				case "":
					DelegateReadList listener = new DelegateReadList(ShoppingList.ReadAll);
					listener(strCategoryName,strFoodGroup,strItem);					
					break;
			}
			LoadLists();
		}

		private void LoadLists()
		{
			// "View All" is added at index 0, ahead of the database categories, and RetrieveList
			// and the button handlers check for that text. strCategoryID takes the first
			// category's ID, but because index 0 is selected it is then replaced with "0".
			DelegateReadList listener = new DelegateReadList(ShoppingList.LoadCategory);
			DataSet shopSetTempCat	= listener("","","");
			CategoryTable			= shopSetTempCat.Tables["Category"];
		
			cmbCategory.Items.Add("View All");
			foreach(DataRow dr in CategoryTable.Rows)
			{
				cmbCategory.Items.Add(dr["CategoryName"].ToString());
				if(strCategoryID=="")
				{
					strCategoryID=dr["CategoryID"].ToString();
				}
			}
			cmbCategory.SelectedIndex=0;

			DelegateReadList listener2 = new DelegateReadList(ShoppingList.LoadMerchandise);
			if(cmbCategory.Text=="View All")
			{
				strCategoryID="0";
			}
			DataSet shopSetTempMerch	= listener2(strCategoryID,"","");
				
			DataTable MerchandiseTable	= shopSetTempMerch.Tables["Merchandise"];
		
			foreach(DataRow dr in MerchandiseTable.Rows)
			{
				cmbItem.Items.Add(dr["MerchName"].ToString());
			}
			cmbItem.SelectedIndex=0;

			DelegateReadList listener3 = new DelegateReadList(ShoppingList.LoadSize);
			DataSet shopSetTempSize	= listener3("","","");
				
			DataTable SizeTable		= shopSetTempSize.Tables["Size"];
		
			foreach(DataRow dr in SizeTable.Rows)
			{
				cmbSize.Items.Add(dr["Size"].ToString());
			}
			cmbSize.SelectedIndex=0;

			DelegateReadList listener4 = new DelegateReadList(ShoppingList.LoadSizeDescr);
			DataSet shopSetTempSizeDescr	= listener4("","","");
				
			DataTable SizeDescrTable		= shopSetTempSizeDescr.Tables["SizeDescr"];
		
			foreach(DataRow dr in SizeDescrTable.Rows)
			{
				cmbQuantity.Items.Add(dr["AmountName"].ToString());
			}
			cmbQuantity.SelectedIndex=0;


			// The list view starts out empty here, which RetrieveList depends on when it indexes
			// new rows from 0.
			RetrieveList();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Hiding keeps this form as the instance GetInstance returns, so reopening it shows
			// the same list.
			this.Hide();
		}

		private void cmbCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Setting blnFilter makes RetrieveList filter by category alone, not by the selected
			// item's food group.
			blnWorking=true;
			if (blnInitialLoad==true)
			{
				if(blnCheckOn==false)
				{
					ClearAll();
				}
				blnFilter=true;
				FindNewSelection();
				blnFilter=false;
				blnWorking=false;
			}
			blnWorking=false;
			this.lblMsg.Visible=false;
		}

		private void FindNewSelection()
		{
			// A LIKE match on part of the name, with quotes doubled. The first matching row
			// supplies the ID, so text such as "Food" also matches any longer name that contains
			// it. If nothing matches, as with "View All" when no category name contains that text,
			// the else branch loads merchandise for "0".
			string strCommand = "CategoryName Like '%"+this.cmbCategory.Text.Replace("'", "''")+"%'";
			DataRow [] CatSelect=CategoryTable.Select(strCommand);
			if(CatSelect.Length>0)
			{
				strCategoryID=CatSelect[0]["CategoryID"].ToString();

				if(blnItemFilter==false)
				{
					DelegateReadList listener2 = new DelegateReadList(ShoppingList.LoadMerchandise);
					DataSet shopSetTempMerch	= listener2(this.strCategoryID,"","");
				
					DataTable MerchandiseTable	= shopSetTempMerch.Tables["Merchandise"];
					cmbItem.Items.Clear();
					foreach(DataRow dr in MerchandiseTable.Rows)
					{
						cmbItem.Items.Add(dr["MerchName"].ToString());
					}
					cmbItem.SelectedIndex=0;
				}
			}
			else
			{
				DelegateReadList listener2 = new DelegateReadList(ShoppingList.LoadMerchandise);
				DataSet shopSetTempMerch	= listener2("0","","");
				
				DataTable MerchandiseTable	= shopSetTempMerch.Tables["Merchandise"];
				cmbItem.Items.Clear();
				foreach(DataRow dr in MerchandiseTable.Rows)
				{
					cmbItem.Items.Add(dr["MerchName"].ToString());
				}
				cmbItem.SelectedIndex=0;
			}
			// During a checkbox click, the list is left as it is and only the editors change.
			if(blnCheckOn==false)
			{
				RetrieveList();
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{

		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// A row needs a real category ID; "View All" would store the category as 0.
			if(cmbCategory.Text!="View All")
			{
				string strSave="";
				// When the amount is "N/A", it is left out of the display text and stored without
				// it.
				if(cmbQuantity.Text=="N/A")
				{
					strSave = cmbItem.Text+"   "+cmbSize.Text+"      "+txtDescr.Text;
				}
				else
				{
					strSave = cmbItem.Text+"   "+cmbSize.Text+"   "+cmbQuantity.Text+"   "+txtDescr.Text;
				}
				ListViewItem item1=new ListViewItem(strSave);
				listView1.Items.Add(item1);
				
				// Fails with a FormatException if strCategoryID is not numeric, and nothing here
				// catches that.
				int intCategoryID = System.Convert.ToInt32(this.strCategoryID);
				clsShop = ShoppingList.GetInstance();
				clsShop.AddToShopping(cmbSize.Text, cmbQuantity.Text, foodgroup(cmbItem.Text), cmbItem.Text, txtDescr.Text, 0, intCategoryID);
				clsData				=clsDataAccess.GetInstance();

				// The new row is taken to have the largest ID. Appending that ID to ShopArray
				// matches the row just added to the end of listView1.
				int intCurrID = clsData.GetMaxID();
				
				this.ShopArray.Add(intCurrID);
			}
			else
			{
				MessageBox.Show("Please select a Category other than 'View All'");
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no focused row, FocusedItem is null and the NullReferenceException catch
				// shows the prompt. An index beyond ShopArray raises ArgumentOutOfRangeException,
				// which shows the same prompt.
				int		intItem		= listView1.FocusedItem.Index;

				int		intCurrID	= System.Convert.ToInt32(this.ShopArray[intItem]);
				
				string	strQuantity	= "";
				if(cmbQuantity.Text=="N/A")
				{
					strQuantity="";
				}
				else
				{
					strQuantity=cmbQuantity.Text;
				}
				if(cmbCategory.Text=="View All")
				{
					MessageBox.Show("Please select a Category other than 'View All'");
					return;
				}
				// The row keeps its purchased state. Unlike btnAdd, the category ID comes from
				// GetCategoryID on the displayed name, so a name outside its four cases gives 0.
				int		intPurchased	= listView1.Items[intItem].Checked ? 1 : 0;
				clsShop = ShoppingList.GetInstance();
				clsShop.UpdateShopping(cmbSize.Text, strQuantity, foodgroup(cmbItem.Text), cmbItem.Text, txtDescr.Text, intPurchased, GetCategoryID(this.cmbCategory.Text), intCurrID);
				
				// DELETE OLD VERSION AND INSERT NEW ONE 
				this.listView1.Items.RemoveAt(intItem);
				string strSave="";
				strSave = cmbItem.Text+"   "+cmbSize.Text+"   "+strQuantity+"   "+txtDescr.Text;
				System.Windows.Forms.ListViewItem item1=new System.Windows.Forms.ListViewItem(strSave);
				item1.Checked=intPurchased==1;
				listView1.Items.Insert(intItem,item1);
				listView1.Items[intItem].Selected=true;
			}
			catch(System.ArgumentOutOfRangeException)
			{
				MessageBox.Show("Please Select A List Item Before Clicking Update");
			}
			catch(System.NullReferenceException)
			{
				MessageBox.Show("Please Select A List Item Before Clicking Update");
			}
			catch (System.Exception ex)
			{
				HouseholdInventory.clsErrors clsError = new HouseholdInventory.clsErrors();
				clsError.ErrorTrace(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
				clsError = null;
				return;
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult yesno = MessageBox.Show("Are You Sure You Want To Delete The Selected Item ?", "Delete", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			// Only the focused row is deleted; with no focused row, answering Yes does nothing.
			if (yesno == DialogResult.Yes && this.listView1.FocusedItem != null)
			{
				int Item			= this.listView1.FocusedItem.Index;
				this.RemoveItem(Item);
			}
		}

		private string foodgroup(string strItem)
		{
			string strFoodGroup = "";
			// Fixed item names map to food groups; any other item returns "", which RetrieveList
			// then passes as the food-group filter.
			switch (strItem)
			{
				case "Cheese":
				case "Butter":
				case "Milk":
					strFoodGroup="Dairy";
					break;
				case "Beans":
				case "Eggs":
				case "Fish":
				case "Meats":
				case "Poultry":
					strFoodGroup="Protein";
					break;
				case "Fruits":
				case "Vegetables":
					strFoodGroup="Produce";
					break;
				case "Breads":
				case "Cereal":
					strFoodGroup="Grain";
					break;
			}
			return strFoodGroup;
		}

		private void ClearAll()
		{
			// Clearing both collections together keeps row indexes and ShopArray aligned.
			if(blnCheckOn==false)
			{
				this.listView1.Items.Clear();
				this.ShopArray.Clear();
			}
		}

		private void RetrieveList()
		{
			try
			{
				// Rows are appended and then indexed with k starting at 0, so the list must be
				// empty on entry. The callers arrange this: ClearAll runs first, or the list is
				// new on first load.
				blnLoading=true;
				DataSet			CatSet;

				DataTable		CategoryListing;
				if(this.cmbCategory.Text!="View All")
				{
					DelegateReadList MerchRead= new DelegateReadList(ShoppingList.LoadShoppingList);
					// blnFilter is true only when the category handler calls this; the item
					// handler narrows the list to the selected item's food group.
					if(blnFilter==true)
					{
						CatSet				= MerchRead(strCategoryID,"","");
					}
					else
					{
						CatSet				= MerchRead(strCategoryID,foodgroup(cmbItem.Text),"");
					}
					CategoryListing		= CatSet.Tables["Shopping"];
                    int intChecked=0;
					int k=0;
					foreach(DataRow dr in CategoryListing.Rows)
					{
						string strDisplay = dr["MerchName"].ToString()+"   "+dr["Size"].ToString()+"   "+dr["SizeDescr"].ToString()+"   "+dr["MerchDescr"].ToString();
						ListViewItem item1=new ListViewItem(strDisplay);
						listView1.Items.Add(item1);					
						
						// Each row's ID goes into ShopArray in display order.
						this.ShopArray.Add(dr["ID"]);
						intChecked	= System.Convert.ToInt32(dr["Purchased"]);

						if (intChecked==1)
						{
							listView1.Items[k].Checked=true;
						}
						else
						{
							listView1.Items[k].Checked=false;
						}
						k++;
					}
				}
				else
				{
					this.strCategoryID="0";
					DelegateReadList MerchRead=new DelegateReadList(ShoppingList.LoadShoppingList);
					CatSet				= MerchRead(this.strCategoryID,"","");
					CategoryListing		= CatSet.Tables["Shopping"];
					int intChecked=0;
					int k=0;
					foreach(DataRow dr in CategoryListing.Rows)
					{
						string strDisplay = dr["MerchName"].ToString()+"   "+dr["Size"].ToString()+"   "+dr["SizeDescr"].ToString()+"   "+dr["MerchDescr"].ToString();
						ListViewItem item1=new ListViewItem(strDisplay);
						listView1.Items.Add(item1);	
						
						this.ShopArray.Add(dr["ID"]);
						intChecked	= System.Convert.ToInt32(dr["Purchased"]);

						if (intChecked==1)
						{
							listView1.Items[k].Checked=true;
						}
						else
						{
							listView1.Items[k].Checked=false;
						}
						k++;
					}
				}
			}
			catch(System.NullReferenceException)
			{
			}
			catch (System.Exception e)
			{
				HouseholdInventory.clsErrors clsError = new HouseholdInventory.clsErrors();
				clsError.ErrorTrace(e.InnerException != null ? e.InnerException.Message : e.Message);
				clsError = null;
				return;
			}
			finally
			{
				// Reset in finally, so later check clicks are handled again even after an error.
				blnLoading=false;
			}
		}

		private void cmbItem_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (blnWorking == false && blnInitialLoad == true)
			{
				// blnItemFilter keeps FindNewSelection from refilling cmbItem, and blnWorking
				// blocks re-entry. The list is rebuilt filtered by the item's food group.
				blnItemFilter=true;
				this.ClearAll();
				this.blnFilter=false;
				
				blnWorking=true;
				FindNewSelection();
				blnItemFilter=false;
				blnWorking=false;

				// ID 2 is the category that GetCategoryName calls "Food", which matches the
				// label's food-group filter message.
				if(this.strCategoryID=="2")
				{
					this.lblMsg.Visible=true;
				}
				else
				{
					this.lblMsg.Visible=false;
				}
			}
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{

			// The other form's singleton is fetched once and kept in a field; later clicks show
			// the same instance again.
			if (frmPass==null)
			{
				frmPass = frmPasswordSingleton.GetInstance();
				frmPass.Show();
			}
			else
			{
				frmPass.Show();
			}
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			if (frmExp==null)
			{
				frmExp = frmExpSingleton.GetInstance();
				this.frmExp.Show();				
			}
			else
			{
				frmExp.Show();
			}
		}
		private void RemoveItem(int item)
		{
			// The ID is read before the ShopArray entry is removed, and both collections lose the
			// same index before the database row is deleted.
			int intDelID=System.Convert.ToInt32(this.ShopArray[item]);
			this.ShopArray.RemoveAt(item);
			this.ShopArray.TrimToSize();
			listView1.Items.RemoveAt(item);

			clsShop = ShoppingList.GetInstance();
			clsShop.DeleteShopItem(intDelID);
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			DialogResult yesno = MessageBox.Show("Are You Sure You Want To Delete All Checked Items ?", "Delete", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (yesno == DialogResult.Yes)
			{
				int Item = 0;
				// i-- repeats the same index after a removal, because the next row shifts into it.
				// Example: rows [A checked, B checked, C]: at i=0, A is removed and i returns to
				// 0, where B is now removed; then C at i=0 is unchecked and kept.
				for(int i=0;i<listView1.Items.Count;i++)
				{
					listView1.Items[i].Focused=true;
					if(listView1.Items[i].Checked==true)
					{
						Item			= listView1.FocusedItem.Index;
						RemoveItem(Item);
						i--;
					}
				}
			
			}
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			DialogResult yesno = MessageBox.Show("Are You Sure You Want To Delete All Items ?", "Delete", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (yesno == DialogResult.Yes)
			{
				// Removing index 0 until the list is empty deletes every row's database record,
				// one at a time.
				while(listView1.Items.Count>0)
				{
					this.listView1.Items[0].Focused=true;
					this.RemoveItem(0);
				}
			}
		}

		private void UpdateItem (int item, int val)
		{
			int intCurrID=System.Convert.ToInt32(this.ShopArray[item]);
			clsShop = ShoppingList.GetInstance();
			clsShop.UpdateShopItem(intCurrID, val);
		}

		private void listView1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(blnLoading==true)
			{
				return;
			}
			this.blnCheckOn=true;

			// CurrentValue is the state before the click, so Unchecked means the row is becoming
			// checked and is stored as 1 (purchased).
			if(e.CurrentValue==CheckState.Unchecked)
			{
				val = 1;
			}
			else
			{
				val = 0;
			}
				UpdateItem(e.Index,val);

				// blnCheckOn stays true while this copies the row into the editors, so any
				// category change it raises does not clear or reload the list.
				ReverseEngineerItem(e.Index);
			
				this.blnCheckOn=false;
		}

		private void ReverseEngineerItem(int indx)
		{
			this.intCurrID = System.Convert.ToInt32(this.ShopArray[indx]);
			clsShop = ShoppingList.GetInstance();
			DataSet PreviewSet = clsShop.GetItem(this.intCurrID);
			
			DataTable CatTable		= PreviewSet.Tables["Shopping"];
			int intRecCount = CatTable.Rows.Count;
			if(intRecCount>0)
			{
				DataRow CatRow;
				CatRow					= CatTable.Rows[0];
				
				// Setting each combo's Text selects a matching entry if there is one; the category
				// name comes from the fixed ID mapping below.
				this.cmbCategory.Text	= GetCategoryName(System.Convert.ToInt32(CatRow["CategoryID"]));
				this.cmbItem.Text		= CatRow["MerchName"].ToString();
				this.cmbSize.Text		= CatRow["Size"].ToString();
			
				this.cmbQuantity.Text	= CatRow["SizeDescr"].ToString();
				this.txtDescr.Text		= CatRow["MerchDescr"].ToString();
			}
			ShopArray.TrimToSize();
		}

		private string GetCategoryName(int ID)
		{
			string strReturn="";
			// IDs 1 to 4 map to fixed names; any other ID gives "". GetCategoryID does the reverse
			// and returns 0 for an unknown name.
			switch (ID)
			{
				case 1:
					strReturn="Clothing";
					break;
				case 2:
					strReturn="Food";
					break;
				case 3:
					strReturn="Household Cleaning";
					break;
				case 4:
					strReturn="Hardware/Lawn & Garden";
					break;
			}
			return strReturn;
		}

		private int GetCategoryID(string Category)
		{
			int intReturn=0;

			switch (Category)
			{
				case "Clothing":
					intReturn=1;
					break;
				case "Food":
					intReturn=2;
					break;
					
				case "Household Cleaning":
					intReturn=3;
					break;
				case "Hardware/Lawn & Garden":
					intReturn=4;
					break;
			}
			return intReturn;
		}

		private void cmbSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		#endregion Class Methods
	}
}
