/*
 * Shows the stored password entries in a grid, lets the user search them by provider and view one
 * entry's fields in a details panel, and opens other windows to add, edit or delete entries.
 * GetInstance hands out a single form, and LoadPasswords pulls the "Password" table from the
 * shared clsDataAccess object and binds it to the grid. Reloading is driven by the Paint handler:
 * actions that change data set the static m_LoadFlag, and the next paint reloads the grid and
 * reselects the row kept in m_iCurRow. Grid row numbers are mapped back to record IDs either by
 * walking PassTable in order or through the ItemOrder array built during loading.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using HouseholdInventory;

namespace Personal_Touch
{
	/// <summary>
	/// Summary description for frmPassword.
	/// </summary>
	public class frmPasswordSingleton : System.Windows.Forms.Form
	{	
		#region Controls
			private System.Windows.Forms.DataGrid dataGrid1;
			private System.Windows.Forms.TextBox txtSearch;
			private System.Windows.Forms.Label lblSearch;
			private System.Windows.Forms.Button btnSearch;
			private System.Windows.Forms.MenuItem menuItem1;
			private System.Windows.Forms.MenuItem menuItem4;
			private System.Windows.Forms.MenuItem menuItem5;
			private System.Windows.Forms.MenuItem menuItem6;
			private System.Windows.Forms.MenuItem menuItem2;
			private System.Windows.Forms.MenuItem menuItem3;
			private System.Windows.Forms.MenuItem menuItem7;
			private System.Windows.Forms.MenuItem menuItem8;
			private System.Windows.Forms.MainMenu mainMenu1;
			/// <summary>
			/// Kept across calls so GetInstance can return the same form after the first call.
			/// </summary>
			private static  frmPasswordSingleton uniqueInstance;
			/// <summary>
			/// Replaced by the table from each LoadPasswords call; the edit, delete and search code
			/// read its rows by position, so its row order has to match the grid's.
			/// </summary>
			private System.Data.DataTable PassTable = new System.Data.DataTable();
			private clsDataAccess clsData;
			/// <summary>
			/// Grid row to reselect after the next reload; -1 means there is nothing to restore.
			/// </summary>
			private int m_iCurRow;
			/// <summary>
			/// Static, so it is shared by every instance. A paint that finds it true reloads the
			/// grid and clears it, while one that finds it false only sets it, so the reload comes
			/// on the paint after that.
			/// </summary>
			private static bool m_LoadFlag;
			/// <summary>
			/// False until the first paint, so Edit Current does nothing while the form is still
			/// loading.
			/// </summary>
			private bool m_AllowEdits;
			/// <summary>
			/// Record IDs in the order of the grid's rows, so index n gives the ID shown in row n;
			/// it is rebuilt on each load.
			/// </summary>
			private string[] ItemOrder;
			/// <summary>
			/// Held in a field so LoadPasswords can tell whether the style has already been added
			/// to the grid.
			/// </summary>
			private System.Windows.Forms.DataGridTableStyle ts = new System.Windows.Forms.DataGridTableStyle();
			/// <summary>
			/// Set by an Add or Edit click made while the add/edit window is already held, and
			/// cleared by Close Window; later clicks show that window again only while it is true.
			/// </summary>
			private bool m_ShowMoreWindows = false;
			private System.Windows.Forms.Form frmExp;
			private System.Windows.Forms.Form frmShop;
			private System.Windows.Forms.Form frmAddEditPass;
			private System.Windows.Forms.MenuItem menuItem9;

			/// <summary>
			/// Fields of the entry picked for the details panel; GetEditItem fills them and
			/// LoadDetails reads them.
			/// </summary>
			private int m_ID = 0;
			private string m_Provider = "";
			private string m_Descr = "";
			private string m_Logon = "";
			private string m_Password = ""; 
			private string m_UserID = "";
			private string m_Pin = "";
			private string m_Account = "";
			/// <summary>
			/// Set by GetEditItem when the table is empty, which tells LoadDetails not to fill the
			/// list.
			/// </summary>
			private bool m_NoneAvailable = false;
			private System.Windows.Forms.Panel panel1;
			private System.Windows.Forms.ListBox lstDetails;
			private System.Windows.Forms.Button button1;
			private System.Windows.Forms.MenuItem menuItem11;
		#endregion

		#region Construct And Destruct
			private frmPasswordSingleton()
			{
				InitializeComponent();
			}
		
			//Singleton pattern.
			public static frmPasswordSingleton GetInstance()
			{
				// Creates the form on the first call only; later calls return the stored object.
				if(uniqueInstance == null)
				{
					uniqueInstance = new frmPasswordSingleton();
				}
				return uniqueInstance;
			}

			protected override void Dispose( bool disposing )
			{
					base.Dispose( disposing );
			}
		#endregion

		#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPasswordSingleton));
				this.mainMenu1 = new System.Windows.Forms.MainMenu();
				this.menuItem7 = new System.Windows.Forms.MenuItem();
				this.menuItem8 = new System.Windows.Forms.MenuItem();
				this.menuItem2 = new System.Windows.Forms.MenuItem();
				this.menuItem11 = new System.Windows.Forms.MenuItem();
				this.menuItem3 = new System.Windows.Forms.MenuItem();
				this.menuItem9 = new System.Windows.Forms.MenuItem();
				this.menuItem1 = new System.Windows.Forms.MenuItem();
				this.menuItem4 = new System.Windows.Forms.MenuItem();
				this.menuItem5 = new System.Windows.Forms.MenuItem();
				this.menuItem6 = new System.Windows.Forms.MenuItem();
				this.dataGrid1 = new System.Windows.Forms.DataGrid();
				this.txtSearch = new System.Windows.Forms.TextBox();
				this.lblSearch = new System.Windows.Forms.Label();
				this.btnSearch = new System.Windows.Forms.Button();
				this.panel1 = new System.Windows.Forms.Panel();
				this.lstDetails = new System.Windows.Forms.ListBox();
				this.button1 = new System.Windows.Forms.Button();
				// mainMenu1
				this.mainMenu1.MenuItems.Add(this.menuItem7);
				this.mainMenu1.MenuItems.Add(this.menuItem2);
				this.mainMenu1.MenuItems.Add(this.menuItem1);
				// menuItem7
				this.menuItem7.MenuItems.Add(this.menuItem8);
				this.menuItem7.Text = "&Close";
				this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
				// menuItem8
				this.menuItem8.Text = "&Close Window";
				this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
				// menuItem2
				this.menuItem2.MenuItems.Add(this.menuItem11);
				this.menuItem2.MenuItems.Add(this.menuItem3);
				this.menuItem2.MenuItems.Add(this.menuItem9);
				this.menuItem2.Text = "&View";
				this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
				// menuItem11
				this.menuItem11.Text = "&Details";
				this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
				// menuItem3
				this.menuItem3.Text = "&Expense Window";
				this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
				// menuItem9
				this.menuItem9.Text = "&Shopping List";
				this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
				// menuItem1
				this.menuItem1.MenuItems.Add(this.menuItem4);
				this.menuItem1.MenuItems.Add(this.menuItem5);
				this.menuItem1.MenuItems.Add(this.menuItem6);
				this.menuItem1.Text = "&Options";
				// menuItem4
				this.menuItem4.Text = "&Add Password";
				this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
				// menuItem5
				this.menuItem5.Text = "&Edit Current";
				this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
				// menuItem6
				this.menuItem6.Text = "&Delete Current";
				this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
				// dataGrid1
				this.dataGrid1.Location = new System.Drawing.Point(8, 48);
				this.dataGrid1.Size = new System.Drawing.Size(224, 200);
				this.dataGrid1.Text = "dataGrid1";
				// txtSearch
				this.txtSearch.Location = new System.Drawing.Point(10, 20);
				this.txtSearch.Size = new System.Drawing.Size(170, 22);
				this.txtSearch.Text = "";
				this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
				// lblSearch
				this.lblSearch.Location = new System.Drawing.Point(10, 4);
				this.lblSearch.Size = new System.Drawing.Size(184, 16);
				this.lblSearch.Text = "Search for a Password Provider";
				// btnSearch
				this.btnSearch.Location = new System.Drawing.Point(200, 20);
				this.btnSearch.Size = new System.Drawing.Size(32, 22);
				this.btnSearch.Text = "GO";
				this.btnSearch.Visible = false;
				this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
				// panel1
				this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 0, 192);
				this.panel1.Controls.Add(this.lstDetails);
				this.panel1.Controls.Add(this.button1);
				this.panel1.Location = new System.Drawing.Point(8, 6);
				this.panel1.Size = new System.Drawing.Size(224, 256);
				this.panel1.Visible = false;
				// lstDetails
				this.lstDetails.Location = new System.Drawing.Point(4, 8);
				this.lstDetails.Size = new System.Drawing.Size(218, 198);
				// button1
				this.button1.Location = new System.Drawing.Point(64, 224);
				this.button1.Size = new System.Drawing.Size(88, 24);
				this.button1.Text = "Close Details";
				this.button1.Click += new System.EventHandler(this.button1_Click);
				// frmPassword
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
				this.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
				this.ControlBox = false;
				this.Controls.Add(this.panel1);
				this.Controls.Add(this.btnSearch);
				this.Controls.Add(this.lblSearch);
				this.Controls.Add(this.txtSearch);
				this.Controls.Add(this.dataGrid1);
				this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
				this.MaximizeBox = false;
				this.Menu = this.mainMenu1;
				this.MinimizeBox = false;
				this.Text = "Passwords";
				this.Load += new System.EventHandler(this.frmPassword_Load);
				this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmPasswordSingleton_Paint);

			}
		#endregion

		
		#region Toolbar Click And Form Load
			private void menuItem2_Click(object sender, System.EventArgs e)
			{
				this.Dispose();
			}

			private void frmPassword_Load(object sender, System.EventArgs e)
			{
				
				// Edits stay disabled, and no row is marked for restoring, until the first paint
				// runs.
				m_AllowEdits = false;
				LoadPasswords();
				m_iCurRow = -1;
			}

			private void menuItem7_Click(object sender, System.EventArgs e)
			{
				
			}

			private void menuItem8_Click(object sender, System.EventArgs e)
			{
				// Hiding rather than closing keeps the instance for the next GetInstance call, and
				// resetting the flag means the next Add or Edit click with the add/edit window
				// held only sets the flag again.
				m_ShowMoreWindows = false;
				this.Hide();
			}

			private void menuItem3_Click(object sender, System.EventArgs e)
			{
				if(frmExp == null)
				{
					// The expense window reference is kept so later clicks reuse it, and this form
					// is hidden while that window is shown.
					frmExp = frmExpSingleton.GetInstance();
					frmExp.Show();
					this.Hide();
				}
				else
				{
					frmExp.Show();
					this.Hide();
				}
			}

			private void menuItem4_Click(object sender, System.EventArgs e)
			{
				try
				{
					//Ensure only one copy of additem is running.
					if(frmAddEditPass == null)
					{ 
						// Created once and kept in frmAddEditPass; the "Add" argument sets the
						// window's mode.
						frmAddEditPass = frmAddEditPassSingleton.GetInstance("Add");
						frmAddEditPass.Show();
						this.Hide();
					}
					else if(m_ShowMoreWindows == true)
					{
						// With the window already held, GetInstance is called again with "Add",
						// and the held reference is shown.
						frmAddEditPassSingleton.GetInstance("Add");
						frmAddEditPass.Show();
						this.Hide();
					}
					else
					{
						m_ShowMoreWindows = true;
					}
				}
				catch(Exception excep)
				{
					clsErrors errs = new clsErrors();
					errs.ErrorTrace(excep.Message);
					errs = null;
				}
				finally
				{
					// Set whether or not a window opened, so the next paint of this form reloads
					// the grid.
					m_LoadFlag = true;		//Boolean That Allows Repaint Of Window.
				}

			}

			private void menuItem5_Click(object sender, System.EventArgs e)
			{
				if(m_AllowEdits == true)
				{
					try
					{
						// CurrentCell.RowNumber is the selected grid row, and the loop below walks
						// PassTable to the same position. For example, row 2 stops the loop when
						// counter reaches 2 and takes that row's ID.
						int PassRow  = dataGrid1.CurrentCell.RowNumber;

						//Local Variables
						int counter = 0;
						int PassID = 0;
						DataRow aRow = null;

						// An empty table is sent to the NullReferenceException handler, which
						// reports that there is nothing to edit.
						if(PassTable.Rows.Count == 0)
						{
							throw new System.NullReferenceException();
						}

						foreach(DataRow ITMrow in PassTable.Rows)
						{
							if(PassRow == counter)
							{
								//Positions The Cursor At The Correct Item After Query Is Returned.
								PassID = System.Convert.ToInt32(ITMrow["ID"]);
								// Remembered so the paint after returning from the edit window
								// reselects this row.
								m_iCurRow = counter;
								aRow = ITMrow;
								break;
							}
							else
							{
								counter++;
							}
						}
						m_LoadFlag = true;		//Boolean That Allows Repaint Of Window. 

						//Ensure Only One Copy Of Add/Edit Window Is Running.
						if(frmAddEditPass == null)
						{ 
							// The window receives both the ID and the whole DataRow of the
							// selected entry.
							frmAddEditPass = frmAddEditPassSingleton.GetInstance("Edit", PassID, aRow);
							frmAddEditPass.Show();
							this.Hide();
						}
						else if(m_ShowMoreWindows == true)
						{
							frmAddEditPassSingleton.GetInstance("Edit", PassID, aRow);
							frmAddEditPass.Show();
							this.Hide();
						}
						else
						{
							m_ShowMoreWindows = true;
						}
					}
					catch(System.NullReferenceException)
					{
						//If The DataGrid Is Empty, tell the user.
						string ErrString;

						ErrString = "There is no available Data to Edit";
						clsErrors errs = new clsErrors();
						errs.ErrorTrace(ErrString);
						errs = null;
					}
					catch(Exception excep)
					{
						clsErrors errs = new clsErrors();
						errs.ErrorTrace(excep.Message);
						errs = null;
					}
				}
			}

			private void menuItem6_Click(object sender, System.EventArgs e)
			{
				clsData = clsDataAccess.GetInstance();

				string strMessage = "";

				try
				{
					// The grid row is mapped to a record the same way as in Edit Current: by
					// walking PassTable until counter equals the row number.
					int RecVal = dataGrid1.CurrentCell.RowNumber;

					//Local Variables
					int counter = 0;
					int PassID = 0;

					if(PassTable.Rows.Count == 0)
					{
						throw new System.NullReferenceException();
					}

					foreach(DataRow MYrow in PassTable.Rows)
					{
						if(RecVal == counter)
						{
							PassID = System.Convert.ToInt32(MYrow["ID"]);
							// The provider name is taken from the row so the confirmation can name
							// the entry.
							strMessage = (MYrow["Provider"]).ToString();
							break;
						}
						else
						{
							counter++;
						}
					}
				
					// The question uses Button2 as its default, so No is preselected and accepting
					// the default keeps the entry.
					DialogResult result;

					//Ensure The User Wants To Delete The Item.
					result = MessageBox.Show("Are You Sure You Want To Delete " + strMessage + "?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

					if(result == DialogResult.Yes)
					{
						// The grid is not rebuilt here; setting m_LoadFlag makes the next paint
						// reload it.
						clsData.DeletePassword(PassID);
						m_LoadFlag = true;
					}
				}
				catch(System.NullReferenceException)
				{
					//If The DataGrid Is Empty, tell the user.
					string ErrString;

					ErrString = "There is no available Data to Edit";
					clsErrors errs = new clsErrors();
					errs.ErrorTrace(ErrString);
					errs = null;
				}
				catch(Exception excep)
				{
					clsErrors errs = new clsErrors();
					errs.ErrorTrace(excep.Message);
					errs = null;
				}
			}

			private void LoadPasswords()
			{
				clsData = clsDataAccess.GetInstance();

				//Query Passwords To Fill The DataGrid.
				clsData.ItemType = "Password";
				// CreateDB runs before BuildWindow on every load, and BuildWindow returns a
				// DataSet whose "Password" table feeds the grid.
				clsData.CreateDB();
				DataSet Passds = clsData.BuildWindow();

				//Fill DataGrid With Password Results From Query.
				int counter = 0;
				DataView PassView = new DataView(Passds.Tables["Password"]);  
				// Sized to the row count and filled in view order. For example, rows with IDs 7, 3
				// and 9 give {"7","3","9"}, so grid row 1 maps to ID 3.
				ItemOrder = new string[PassView.Table.Rows.Count];

				foreach(DataRowView anRow in PassView)
				{
					ItemOrder[counter] = (anRow["ID"]).ToString();
					counter++;
				}
                
				dataGrid1.DataSource = PassView;
				PassTable = Passds.Tables["Password"];

				//Set The Table Style And Do Not Display ID Column.
				if(ts.MappingName != "Password")
				{
					// This runs only while the style is still unmapped. After the first load
					// MappingName is "Password", so the column removal below happens once and is
					// not repeated on each reload.
					ts.MappingName="Password";
					this.dataGrid1.TableStyles.Add(ts);
					this.dataGrid1.TableStyles[0].GridColumnStyles.RemoveAt(0);
				}
			}

			private void frmPasswordSingleton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
			{
				if(m_LoadFlag == true) //Refresh when returning from Add Expenses Window. And Other Windows.
				{
					LoadPasswords();
					m_LoadFlag = false;

					//If Return From Add/Edit window editing exp, set datagrid to 
					//the row of the expense being edited, then set to -1.
					if(m_iCurRow != -1)
					{
						// The saved row is reselected once, and m_iCurRow is then reset to -1 so
						// that later reloads leave the selection alone.
						dataGrid1.Refresh();
						dataGrid1.CurrentRowIndex = m_iCurRow;
						m_iCurRow = -1;
					}
				}
				else
				{
					// Setting the flag here makes the following paint reload the grid. Because
					// txtSearch_TextChanged clears the flag, a paint that comes just after typing
					// does not reload the grid.
					m_LoadFlag = true;
				}
				
				// Every paint enables Edit Current, including the first paint after Load.
				m_AllowEdits = true;

			}

			private void btnSearch_Click(object sender, System.EventArgs e)
			{
			}

			/// <summary>
			/// Takes a record ID, not a row number, and selects the grid row at that ID's position
			/// in PassTable; if no ID matches, the selection stays where it is.
			/// </summary>
			private void moveToRow(int iRow)
			{
				int counter = 0;
				foreach(DataRow anrow in PassTable.Rows)
				{
					if(iRow == System.Convert.ToInt32(anrow["ID"]))
					{
						if(PassTable.Rows.Count == 1)
						{
							dataGrid1.CurrentRowIndex = counter;
							break;
						}
						else if(PassTable.Rows.Count == 2)
						{
							dataGrid1.CurrentRowIndex = counter;
							break;
						}
						else
						{
							dataGrid1.CurrentRowIndex = counter;
							break;
						}
					}
					else
					{
						counter++;
					}
				}
			}

			private void Search()
			{
				try
				{
					// An empty box skips the search, so clearing the text leaves the selection
					// unchanged.
					if(txtSearch.Text != "")
					{
						clsData = clsDataAccess.GetInstance();
						// SeekItem searches PassTable for the trimmed text and reports its result
						// through ItemAvailable; only "Yes" changes the grid, moving to the row
						// whose ID equals RowVal.
						clsData.SeekItem(PassTable, txtSearch.Text.Trim());
						int RecVal;

						switch(clsData.ItemAvailable)	//Allows to find item to view and display relative info.
						{
							case "NoMore": 
								break;
							case "NoPrev":
								break;
							case "NoItem":
								break;
							case "Yes":
								RecVal = clsData.RowVal;
								moveToRow(RecVal);
								// Focus returns to the search box so the user can keep typing
								// after the grid selection moves.
								txtSearch.Focus();
								break;				
							default:
								break;
						}
					}
				}
				catch(Exception excep)
				{
					clsErrors errs = new clsErrors();
					errs.ErrorTrace(excep.Message);
					errs = null;
				}
			}

			private void txtSearch_TextChanged(object sender, System.EventArgs e)
			{
					// Typing runs a search on every change of the text.
					m_LoadFlag = false;	//Allows Editing Without Page Reloading While User Types In The Text.
					Search();
			}

			private void menuItem9_Click(object sender, System.EventArgs e)
			{
			
				//If The Shopping Window Is Closed, Start New Copy And Show.
				if(frmShop == null)
				{
					// The shopping window is shown without hiding this form, unlike the expense
					// and add/edit windows.
					frmShop = frmShoppingSingleton.GetInstance();
					frmShop.Show();
				}
				else
				{
					frmShop.Show();
				}
			}
		#endregion

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
		
		}

		#region Details
			private void GetEditItem()
			{
				try
				{
					int EditRow  = dataGrid1.CurrentCell.RowNumber;

					if(PassTable.Rows.Count == 0)
					{
						m_NoneAvailable = true;
						throw new System.NullReferenceException();
					}
					//Select Records To Fill Where Items
					string PassFilter = "ID = '" + ItemOrder[EditRow] + "'";
					// The filter comes from ItemOrder. For example, grid row 1 with ItemOrder
					// {"7","3","9"} gives "ID = '3'", and the first matching row is copied into
					// the m_ fields. If no row matches, indexing PassaRow[0] throws and the
					// general handler logs it.
					DataRow[] PassaRow = PassTable.Select(PassFilter);
				

					m_ID = System.Convert.ToInt32(PassaRow[0]["ID"]);
					m_Provider = System.Convert.ToString(PassaRow[0]["Provider"]);
					m_Descr = System.Convert.ToString(PassaRow[0]["Descr"]);
					m_Logon = System.Convert.ToString(PassaRow[0]["Logon"]);
					m_Password = System.Convert.ToString(PassaRow[0]["Password"]);
					m_UserID = System.Convert.ToString(PassaRow[0]["UserID"]);
					m_Pin = System.Convert.ToString(PassaRow[0]["Pin"]);
					m_Account = System.Convert.ToString(PassaRow[0]["Account"]);
				}
				catch(System.NullReferenceException)
				{
					//If The DataGrid Is Empty, tell the user.
					string ErrString;

					ErrString = "There Is No Available Data";
					clsErrors errs = new clsErrors();
					errs.ErrorTrace(ErrString);
					errs = null;

					//Hide panel if there is no data available.
					lstDetails.Items.Clear();
					// The list is cleared and the panel hidden again, because menuItem11_Click
					// makes the panel visible before loading.
					panel1.Visible = false;
				}
				catch(Exception excep)
				{
					clsErrors errs = new clsErrors();
					errs.ErrorTrace(excep.Message);
					errs = null;
				}
			}

			private void LoadDetails()
			{
				// Reset before each load so that an earlier empty result does not block this one.
				m_NoneAvailable = false;
				GetEditItem();

				//If no items available, don't open window but display error message.
				if(m_NoneAvailable == false)
				{
					string strMessage = "";
					// The labels are padded with spaces so the values line up in the list, and a
					// blank line follows the provider.
					strMessage = "Provider:        " + m_Provider;
					lstDetails.Items.Add(strMessage);

					lstDetails.Items.Add("");

					strMessage = "Description:    " + m_Descr;
					lstDetails.Items.Add(strMessage);

					strMessage = "Logon:           " + m_Logon;
					lstDetails.Items.Add(strMessage);

					strMessage = "Password:      " + m_Password;
					lstDetails.Items.Add(strMessage);

					strMessage = "User ID:         " + m_UserID;
					lstDetails.Items.Add(strMessage);

					strMessage = "Pin:               " + m_Pin;
					lstDetails.Items.Add(strMessage);

					strMessage = "Account No.:  " + m_Account;
					lstDetails.Items.Add(strMessage);

				}

			}

			private void button1_Click(object sender, System.EventArgs e)
			{
				// The list is cleared as well as hidden, so the next Details view starts empty.
				lstDetails.Items.Clear();
				this.panel1.Visible = false;
			}

			private void menuItem11_Click(object sender, System.EventArgs e)
			{
				// The panel is shown before loading; GetEditItem hides it again if there is no
				// data.
				this.panel1.Visible = true;
				lstDetails.Items.Clear();
				LoadDetails();
			}
		#endregion

	}
}
