/*
 * Runs a single shared expenses window. It lists expense rows from the clsDataAccess singleton in
 * a grid, filtered by one of three categories and, for payments, by a schedule. On load,
 * GetDefaults reads the saved category and schedule and checks the matching radio button.
 * GetParams then resolves the filter and calls one of the two LoadExpense overloads, which rebind
 * the grid, trim its columns and total the amount column. The flags blnReload, m_LoadFlag and
 * blnRefresh decide whether Paint, GotFocus and the menu actions reload the grid. GetEditItem
 * copies the grid's current row into fields used by edit, delete, address and details.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using HouseholdInventory;

namespace Personal_Touch
{
	public class frmExpSingleton : System.Windows.Forms.Form
	{
		#region Variables
		
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.RadioButton radioPayments;
		private System.Windows.Forms.RadioButton radioPersonal;
		private System.Windows.Forms.RadioButton radioBusiness;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.ComboBox cmbSchedule;
		private System.Windows.Forms.Label lblSchedule;
		private System.Windows.Forms.CheckBox chkDefault;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// GetInstance creates this form on its first call and returns the same form on every later
		/// call.
		/// </summary>
		static frmExpSingleton uniqueInstance;
		/// <summary>
		/// Reused on every load: each load removes it from the grid and adds it back, so its column
		/// styles match the newly bound table.
		/// </summary>
		private DataGridTableStyle ts = new DataGridTableStyle();
		private DataGridTableStyle ts1 = new DataGridTableStyle();
		/// <summary>
		/// Replaced on each load, and read by position both in the total and in GetEditItem.
		/// </summary>
		private DataTable ExpenseTable = new DataTable();
		private clsDataAccess clsData;
		/// <summary>
		/// Paint reloads only while this is true; each load sets it back to false.
		/// </summary>
		private bool blnReload = false;
		/// <summary>
		/// When true, the parameterless LoadExpense skips one reload and resets this to false, so
		/// callers set it false to force a rebuild.
		/// </summary>
		private bool m_LoadFlag = false;
		/// <summary>
		/// The category saved as default; the radio click handlers compare it with their own
		/// category to tick or untick chkDefault.
		/// </summary>
		private string m_DefaultOption;
		private string m_Option;
		private string m_Schedule;
		/// <summary>
		/// m_ID through m_Sched hold a copy of the current grid row, filled by GetEditItem.
		/// </summary>
		private int m_ID;
		private string m_Debt;
		private string m_Amt;
		private string m_Bal;
		private string m_Note;
		private string m_Dte1;
		private string m_Dte2;
		private string m_FinType;
		private string m_Sched;
		private Form frmAddress;
		/// <summary>
		/// Set to true by GetEditItem when the table is empty; callers reset it to false before
		/// calling.
		/// </summary>
		private bool m_NoneAvailable = false;
		private Form frmShop;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTotal;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListBox lstDetails;
		/// <summary>
		/// Set after Add or Edit so the next GotFocus reloads the grid once.
		/// </summary>
		private bool blnRefresh=false;
		private System.Windows.Forms.MenuItem menuItem12;
		private Form frmPass;
		#endregion Variables

		/// <summary>
		/// Private so that instances come only through GetInstance.
		/// </summary>
		private frmExpSingleton()
		{
			InitializeComponent();
		}

		public static frmExpSingleton GetInstance()
		{
			if (uniqueInstance == null)
			{
				uniqueInstance = new frmExpSingleton();
			}
			return uniqueInstance; 
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmExpSingleton));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.radioPayments = new System.Windows.Forms.RadioButton();
			this.radioPersonal = new System.Windows.Forms.RadioButton();
			this.radioBusiness = new System.Windows.Forms.RadioButton();
			this.cmbSchedule = new System.Windows.Forms.ComboBox();
			this.lblSchedule = new System.Windows.Forms.Label();
			this.chkDefault = new System.Windows.Forms.CheckBox();
			this.txtTotal = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lstDetails = new System.Windows.Forms.ListBox();
			this.button1 = new System.Windows.Forms.Button();
			// 
			// mainMenu1
			// 
			
			this.mainMenu1.MenuItems.Add(this.menuItem7);
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			
			this.menuItem7.MenuItems.Add(this.menuItem8);
			
			this.menuItem7.Text = "&Close";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			
			this.menuItem8.Text = "&Close Window";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			
			this.menuItem1.MenuItems.Add(this.menuItem9);
			this.menuItem1.MenuItems.Add(this.menuItem12);
			this.menuItem1.MenuItems.Add(this.menuItem6);
			this.menuItem1.MenuItems.Add(this.menuItem10);
			this.menuItem1.Text = "&View";
			
			this.menuItem9.Text = "&Address";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			
			this.menuItem12.Text = "&Details";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			
			this.menuItem6.Text = "&Passwords Window";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			
			this.menuItem10.Text = "&Shopping List";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			
			this.menuItem2.MenuItems.Add(this.menuItem4);
			this.menuItem2.MenuItems.Add(this.menuItem5);
			this.menuItem2.MenuItems.Add(this.menuItem3);
			this.menuItem2.Text = "&Options";
			
			this.menuItem4.Text = "&Add New";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			
			this.menuItem5.Text = "&Delete Current";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			
			this.menuItem3.Text = "&Edit Current";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			
			this.dataGrid1.Location = new System.Drawing.Point(8, 72);
			this.dataGrid1.Size = new System.Drawing.Size(224, 160);
			this.dataGrid1.Text = "dataGrid1";
			this.dataGrid1.Click += new System.EventHandler(this.dataGrid1_Click);
			
			this.radioPayments.Location = new System.Drawing.Point(8, 16);
			this.radioPayments.Size = new System.Drawing.Size(128, 16);
			this.radioPayments.Text = "Payments Due";
			this.radioPayments.Click += new System.EventHandler(this.radioPayments_Click);
			this.radioPayments.CheckedChanged += new System.EventHandler(this.radioPayments_CheckedChanged);
			
			this.radioPersonal.Location = new System.Drawing.Point(8, 32);
			this.radioPersonal.Size = new System.Drawing.Size(128, 16);
			this.radioPersonal.Text = "Personal Expenses";
			this.radioPersonal.Click += new System.EventHandler(this.radioPersonal_Click);
			
			this.radioBusiness.Location = new System.Drawing.Point(8, 48);
			this.radioBusiness.Size = new System.Drawing.Size(128, 16);
			this.radioBusiness.Text = "Business Expenses";
			this.radioBusiness.Click += new System.EventHandler(this.radioBusiness_Click);
			this.radioBusiness.CheckedChanged += new System.EventHandler(this.radioBusiness_CheckedChanged);
			
			this.cmbSchedule.Location = new System.Drawing.Point(152, 40);
			this.cmbSchedule.Size = new System.Drawing.Size(80, 22);
			this.cmbSchedule.Visible = false;
			this.cmbSchedule.SelectedIndexChanged += new System.EventHandler(this.cmbSchedule_SelectedIndexChanged);
			
			this.lblSchedule.Location = new System.Drawing.Point(152, 8);
			this.lblSchedule.Size = new System.Drawing.Size(72, 32);
			this.lblSchedule.Text = "Payment  Schedule";
			this.lblSchedule.Visible = false;
			this.lblSchedule.ParentChanged += new System.EventHandler(this.lblSchedule_ParentChanged);
			
			this.chkDefault.Location = new System.Drawing.Point(144, 240);
			this.chkDefault.Size = new System.Drawing.Size(96, 16);
			this.chkDefault.Text = "Default View";
			this.chkDefault.Click += new System.EventHandler(this.chkDefault_Click);
			this.chkDefault.CheckStateChanged += new System.EventHandler(this.chkDefault_CheckStateChanged);
			
			this.txtTotal.Location = new System.Drawing.Point(56, 240);
			this.txtTotal.MaxLength = 9;
			this.txtTotal.Size = new System.Drawing.Size(64, 22);
			this.txtTotal.Text = "";
			
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 240);
			this.label1.Size = new System.Drawing.Size(48, 24);
			this.label1.Text = "TOTAL";
			
			this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.panel1.Controls.Add(this.lstDetails);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Size = new System.Drawing.Size(224, 256);
			this.panel1.Visible = false;
			this.panel1.GotFocus += new System.EventHandler(this.panel1_GotFocus);
			
			this.lstDetails.Location = new System.Drawing.Point(8, 8);
			this.lstDetails.Size = new System.Drawing.Size(208, 198);
			this.lstDetails.SelectedIndexChanged += new System.EventHandler(this.lstDetails_SelectedIndexChanged);
			
			this.button1.Location = new System.Drawing.Point(64, 224);
			this.button1.Size = new System.Drawing.Size(88, 24);
			this.button1.Text = "Close Details";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtTotal);
			this.Controls.Add(this.chkDefault);
			this.Controls.Add(this.lblSchedule);
			this.Controls.Add(this.cmbSchedule);
			this.Controls.Add(this.radioBusiness);
			this.Controls.Add(this.radioPersonal);
			this.Controls.Add(this.radioPayments);
			this.Controls.Add(this.dataGrid1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "Expenses";
			this.GotFocus += new System.EventHandler(this.frmExpSingleton_GotFocus);
			this.Load += new System.EventHandler(this.frmExpense_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmExpSingleton_Paint);

		}

		/// <summary>
		/// The schedule items are filled in before GetDefaults, because GetDefaults may call
		/// GetParams, which reads cmbSchedule.
		/// </summary>
		private void frmExpense_Load(object sender, System.EventArgs e)
		{

			cmbSchedule.Items.Clear();
			cmbSchedule.Items.Add("All");
			cmbSchedule.Items.Add("Weekly");
			cmbSchedule.Items.Add("Bi-Weekly");
			cmbSchedule.Items.Add("Monthly");
			cmbSchedule.Items.Add("Semi-Annually");
			cmbSchedule.Items.Add("Annually");
			cmbSchedule.Items.Add("One-Time Payment");
			GetDefaults();

		
		}

		private void radioPayments_Click(object sender, System.EventArgs e)
		{
			cmbSchedule.Visible = true;
			lblSchedule.Visible = true;
			m_Option = "Payment";
			// Clearing the schedule makes GetParams take the combo's selection, or fall back to
			// "Monthly" if the combo is empty.
			m_Schedule = "";
			GetParams();		

			if (m_DefaultOption == "Payment")
			{
				chkDefault.Checked = true;
			}
			else
			{
				chkDefault.Checked = false;
			}
		}

		private void radioPersonal_Click(object sender, System.EventArgs e)
		{
			cmbSchedule.Visible = false;
			lblSchedule.Visible = false;
			m_Option = "Personal";
			m_Schedule = "";
			GetParams();	

			if (m_DefaultOption == "Personal")
			{
				chkDefault.Checked = true;
			}
			else
			{
				chkDefault.Checked = false;
			}
		}

		private void radioBusiness_Click(object sender, System.EventArgs e)
		{
			cmbSchedule.Visible = false;
			lblSchedule.Visible = false;
			m_Option = "Business";
			m_Schedule = "";
			GetParams();

			if (m_DefaultOption == "Business")
			{
				chkDefault.Checked = true;
			}
			else
			{
				chkDefault.Checked = false;
			}
		}

		private void lblSchedule_ParentChanged(object sender, System.EventArgs e)
		{
			// Not Used.
		}

		/// <summary>
		/// Sets all three flags so the grid reloads on the next paint or when this form regains
		/// focus.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			Form f = frmAddEditSingleton.GetInstance("Add");
			f.Show();			
			blnReload = true;
			m_LoadFlag = false;
			blnRefresh = true;
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			Form f = frmAddEditSingleton.GetInstance("Edit");
			m_NoneAvailable = false;
			// Shows the editor only if GetEditItem found a row to prefill it.
			GetEditItem();
			if (!m_NoneAvailable)
			{
				frmAddEditSingleton.EditItem(m_ID, m_Debt, m_Amt, m_Bal, m_Note, m_Dte1, m_Dte2, m_FinType, m_Sched);
				f.Show();
				blnReload = true;
				m_LoadFlag = false;
				blnRefresh = true;
			}
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			Hide();
		}

		/// <summary>
		/// The password window is created once, kept in frmPass, and this window is hidden in both
		/// branches.
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			if (frmPass == null)
			{
				frmPass = frmPasswordSingleton.GetInstance();
				frmPass.Show();
				this.Hide();
			}
			else
			{
				frmPass.Show();
				this.Hide();
			}
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			GetEditItem();
			if (frmAddress == null)
			{
				// Later clicks reuse the cached window and pass it the current row's ID through
				// SetID.
				frmAddress = frmAddressSingleton.GetInstance(m_ID);
				frmAddress.Show();
			}
			else
			{
				frmAddressSingleton.SetID(m_ID);
				frmAddress.Show();
			}
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			// MessageBoxDefaultButton.Button2 makes "No" the default answer.
			if (MessageBox.Show("Are You Sure You Want To Delete The Current Item?", 
				"Delete", MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				clsData = clsDataAccess.GetInstance();
				m_NoneAvailable = false;
				GetEditItem();

				if (!m_NoneAvailable)
				{
					clsData.DeleteExpense(m_ID);
				}

				// The grid reloads even when no row was deleted; clearing m_LoadFlag forces
				// LoadExpense to rebuild rather than skip.
				blnReload = true;
				m_LoadFlag = false;
				LoadExpense();
			}
		}

		/// <summary>
		/// Reloads the current category and schedule from the data layer, unless m_LoadFlag is
		/// true. In that case the call only resets the flag, so the next call reloads.
		/// </summary>
		private void LoadExpense()
		{
			if (!m_LoadFlag)
			{
				clsData = clsDataAccess.GetInstance();
				clsData.ItemType = "Expense";
				DataSet ExpenseSet = clsData.BuildWindow(m_Option, m_Schedule);
				DataView ExpenseView = new DataView(ExpenseSet.Tables["Expense"]);

				dataGrid1.DataSource = ExpenseView;

				ExpenseTable.Clear();
				ExpenseTable = ExpenseSet.Tables["Expense"];

				// A mapped style from an earlier load is cleared and removed, so adding it again
				// builds fresh column styles for the new table.
				if (ts.MappingName.Length > 0)
				{
					ts.GridColumnStyles.Clear();
					dataGrid1.TableStyles.Remove(ts);
					ts.MappingName.Remove(0, ts.MappingName.Length);
						
				}

				ts.MappingName = "Expense";
				dataGrid1.TableStyles.Add(ts);
				// Indexes shift after each removal. With column styles 0–8, RemoveAt(0) leaves the
				// original 1–8 at 0–7, and the two RemoveAt(6) calls then drop the original 7 and
				// 8. The table therefore needs at least nine columns.
				dataGrid1.TableStyles[0].GridColumnStyles.RemoveAt(0);
				dataGrid1.TableStyles[0].GridColumnStyles.RemoveAt(6);
				dataGrid1.TableStyles[0].GridColumnStyles.RemoveAt(6);

				blnReload = false;
				m_LoadFlag = true;

				////////Compute Total////////
				txtTotal.Text = "";
				Double dblTotal = 0;
				
				foreach(DataRow TotalRow in ExpenseTable.Rows)
				{
					dblTotal = dblTotal + Convert.ToDouble( TotalRow[2] );
				}

				txtTotal.Text = dblTotal.ToString("C");
				
			}
			else
			{
				m_LoadFlag = false;
			}
			
		}

		/// <summary>
		/// Binds a DataSet the caller has already built, used for the Personal and Business views.
		/// It always reloads and leaves m_LoadFlag unchanged.
		/// </summary>
		private void LoadExpense(DataSet ExpenseSet)
		{
			DataView ExpenseView = new DataView(ExpenseSet.Tables["Expense"]);

			dataGrid1.DataSource = ExpenseView;

			ExpenseTable.Clear();
			ExpenseTable = ExpenseSet.Tables["Expense"];

			if (ts.MappingName.Length > 0)
			{
				ts.GridColumnStyles.Clear();
				dataGrid1.TableStyles.Remove(ts);
				ts.MappingName.Remove(0, ts.MappingName.Length);
						
			}

			ts.MappingName = "Expense";
			dataGrid1.TableStyles.Add(ts);
			dataGrid1.TableStyles[0].GridColumnStyles.RemoveAt(0);
			dataGrid1.TableStyles[0].GridColumnStyles.RemoveAt(6);
			dataGrid1.TableStyles[0].GridColumnStyles.RemoveAt(6);
			
			blnReload = false;

			////////Compute Total////////
			txtTotal.Text = "";
			Double dblTotal = 0;
				
			foreach(DataRow TotalRow in ExpenseTable.Rows)
			{
				dblTotal = dblTotal + Convert.ToDouble( TotalRow[2] );
			}

			txtTotal.Text = dblTotal.ToString("C");
		}

		private void radioPayments_CheckedChanged(object sender, System.EventArgs e)
		{
			// Not used
		}

		private void cmbSchedule_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GetParams();
		}

		/// <summary>
		/// Works out the filter for whichever radio is checked, then loads. For payments, an empty
		/// m_Schedule takes the combo's selected item; a remembered schedule takes the combo text.
		/// With both empty it defaults to "Monthly", and with only the combo empty the remembered
		/// schedule is written back into the combo.
		/// </summary>
		private void GetParams()
		{
			if (radioPayments.Checked)
			{
				if (cmbSchedule.Text != "" && m_Schedule == "")
				{
					m_Schedule = cmbSchedule.SelectedItem.ToString();
				}
				else if (cmbSchedule.Text != "" && m_Schedule != "")
				{
					m_Schedule = cmbSchedule.Text;
				}
				else if ((cmbSchedule.Text == "") && m_Schedule == "")
				{
					m_Schedule = "Monthly";
				}
				else if ((cmbSchedule.Text == "") && m_Schedule != "")
				{
					cmbSchedule.Text = m_Schedule;
				}
				m_LoadFlag = false;
				LoadExpense();
			}
			else if (radioPersonal.Checked)
			{
				// Relies on clsData already being set, which GetDefaults does during load.
				clsData.ItemType = "Expense";
				m_Schedule = "";
				DataSet PersonalSet = clsData.BuildWindow("Personal", "");
				LoadExpense(PersonalSet);
			}
			else if (radioBusiness.Checked)
			{
				clsData.ItemType = "Expense";
				m_Schedule = "";
				DataSet BusinessSet = clsData.BuildWindow("Business", "");
				LoadExpense(BusinessSet);
			}
			
		}

		private void radioBusiness_CheckedChanged(object sender, System.EventArgs e)
		{
			// Not Used
		}

		private void chkDefault_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Not Used
		}

		/// <summary>
		/// Saves the checked category together with the current schedule as the default; unticking
		/// saves an empty category. If no radio is checked, the ArgumentException branch reports
		/// the problem and unticks the box.
		/// </summary>
		private void chkDefault_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (chkDefault.Checked)
				{
					if (this.radioPayments.Checked)
					{
						m_DefaultOption = "Payment";
					}
					else if (this.radioPersonal.Checked)
					{
						m_DefaultOption = "Personal";
					}
					else if (this.radioBusiness.Checked)
					{
						m_DefaultOption = "Business";						
					}
					else
					{
						throw new ArgumentException();
					}
				}
				else
				{
					m_DefaultOption = "";
				}
								
				clsData = clsDataAccess.GetInstance();
				clsData.SetDefaults("Expense", m_DefaultOption, m_Schedule);
			}
			catch (ArgumentException)
			{
				string ErrMsg = "Please select a type of Expense before setting defaults.";
				clsErrors er = new clsErrors();
				er.ErrorTrace(ErrMsg);
				er = null;	
				chkDefault.Checked = false;
			}
			catch (Exception err)
			{
				clsErrors er = new clsErrors();
				er.ErrorTrace(err.Message);
				er = null;

			}
		}

		private void GetDefaults()
		{
			clsData = clsDataAccess.GetInstance();
			// CreateDB runs before the saved defaults are read.
			clsData.CreateDB();
			clsData.GetDefaults("Expense");
			m_Option = clsData.Option;
			m_Schedule = clsData.Schedule;

			switch (m_Option)
			{
				case "Payment":
					radioPayments.Checked = true;
					cmbSchedule.Visible = true;
					lblSchedule.Visible = true;
					GetParams();
					chkDefault.Checked = true;
					m_DefaultOption = "Payment";
					m_LoadFlag = false;
					break;

				case "Personal":
					radioPersonal.Checked = true;
					cmbSchedule.Visible = false;
					lblSchedule.Visible = false;
					GetParams();
					chkDefault.Checked = true;
					m_DefaultOption = "Personal";
					break;
				
				case "Business":
					radioBusiness.Checked = true;
					cmbSchedule.Visible = false;
					lblSchedule.Visible = false;
					GetParams();
					chkDefault.Checked = true;
					m_DefaultOption = "Business";
					break;

				// With no saved category, the window shows Payments with schedule "All" and an
				// unticked default box. This branch does not call GetParams itself.
				default:
					radioPayments.Checked = true;
					cmbSchedule.Visible = true;
					lblSchedule.Visible = true;
					m_Option = "Payment";
					m_Schedule = "All";
					cmbSchedule.Text = "All";
					chkDefault.Checked = false;
					m_DefaultOption = "Payment";
					break;
			}
		}

		/// <summary>
		/// When blnReload is false, a paint only sets it to true, so the following paint reloads
		/// through GetParams; each load sets it false again.
		/// </summary>
		private void frmExpSingleton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(blnReload)
			{
				GetParams();
			}
			else
			{
				blnReload = true;
			}
		}

		/// <summary>
		/// Finds the grid's current row by counting rows in ExpenseTable up to the grid row number.
		/// An empty table raises NullReferenceException on purpose so that the catch reports "no
		/// data" and closes the details panel.
		/// </summary>
		private void GetEditItem()
		{
			try
			{
				int Row = dataGrid1.CurrentCell.RowNumber;
				int cnt = 0;

				if (ExpenseTable.Rows.Count == 0)
				{
					m_NoneAvailable = true;
					throw new NullReferenceException();
				}
				else
				{
					foreach (DataRow Current in ExpenseTable.Rows) 
					{
						if (Row == cnt)
						{
							m_ID = Convert.ToInt32( Current["ID"] );
							m_Debt = Convert.ToString( Current["Debt"] );
							// Amount and note are read by column position, while the other fields
							// are read by name.
							m_Amt = Convert.ToString( Current[2]);
							m_Bal = Convert.ToString( Current["Balance"]);
							m_Note = Convert.ToString( Current[3]);
							m_Dte1 = Convert.ToString( Current["DueDate1"]);
							m_Dte2 = Convert.ToString( Current["DueDate2"]);
							m_FinType = Convert.ToString( Current["FinanceType"]);
							m_Sched = Convert.ToString( Current["ScheduleType"]);
							break;
						}
						cnt++;
					}
				}
			}
			catch (NullReferenceException)
			{
				string ErrMsg = "There Is No Available Data";
				clsErrors er = new clsErrors();
				er.ErrorTrace(ErrMsg);
				er = null;
				lstDetails.Items.Clear();
				panel1.Visible = false;
			}
			catch (Exception err)
			{
				clsErrors er = new clsErrors();
				er.ErrorTrace(err.Message);
				er = null;
			}
			
		}

		/// <summary>
		/// Reloads once after Add or Edit, then clears the flag so later focus changes do not
		/// reload.
		/// </summary>
		private void frmExpSingleton_GotFocus(object sender, System.EventArgs e)
		{
			if (blnRefresh)
			{
				GetParams();
				blnRefresh = false;
			}
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			if (frmShop == null)
			{
				frmShop = frmShoppingSingleton.GetInstance();
				frmShop.Show();
			}
			else
			{
				frmShop.Show();
			}
		}

		private void dataGrid1_Click(object sender, System.EventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			lstDetails.Items.Clear() ;
			panel1.Visible = false;
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			// NOT USED
		}

		/// <summary>
		/// Fills lstDetails with labelled lines for the current row; menuItem12_Click clears the
		/// list first, so lines do not pile up.
		/// </summary>
		private void LoadDetails()
		{
			m_NoneAvailable = false;
			GetEditItem();
			if (!m_NoneAvailable)
			{
				string strMessage = "";

				strMessage = "Debtor:   " + m_Debt;
				lstDetails.Items.Add(strMessage);
				lstDetails.Items.Add("");
				strMessage = "Amount Due:          " + m_Amt;
				lstDetails.Items.Add(strMessage);
				strMessage = "Balance:                 " + m_Bal;
				lstDetails.Items.Add(strMessage);
				strMessage = "Note:                     " + m_Note;
				lstDetails.Items.Add(strMessage);
				strMessage = "1st Due Date:         " + m_Dte1;
				lstDetails.Items.Add(strMessage);
				strMessage = "2nd Due Date:         " + m_Dte2;
				lstDetails.Items.Add(strMessage);
				strMessage = "Debt Type:             " + m_FinType;
				lstDetails.Items.Add(strMessage);
				strMessage = "Payment Schedule:  " + m_Sched;
				lstDetails.Items.Add(strMessage);
			}
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			// NOT USED
		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			// The details panel covers the grid and radios until button1_Click hides it.
			panel1.Visible=true;
			lstDetails.Items.Clear();
			LoadDetails();
		}

		private void menuItem11_Click_1(object sender, System.EventArgs e)
		{
			// NOT USED
		}

		private void lstDetails_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void panel1_GotFocus(object sender, System.EventArgs e)
		{
		
		}

	}
}
