/*
 * Adds or edits one expense record through a single shared form. GetInstance records whether the
 * form is adding or editing. For an edit, EditItem first stores the record's values in static
 * fields, and the next Paint copies them into the controls. The radio buttons and the schedule
 * combo decide which amount, date and weekday controls are visible, and btnSave reads only the
 * visible ones. It then validates them, passes them to the clsDataAccess instance, saves, hides
 * this form and shows the expense list form. Failures go to HouseholdInventory.clsErrors, either
 * as a numbered defined error or as a traced message.
 */
namespace Personal_Touch
{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;

	/// <summary>
	/// Summary description for frmAddEditSingleton.
	/// </summary>
	public class frmAddEditSingleton : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.RadioButton radioPayment;
		private System.Windows.Forms.RadioButton radioPersonal;
		private System.Windows.Forms.RadioButton radioBusiness;
		private System.Windows.Forms.Label lblSchedule;
		private System.Windows.Forms.ComboBox cmbSchedule;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.Button btnAddress;
		private System.Windows.Forms.Button btnFinance;
		private System.Windows.Forms.Label lblDate1;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TextBox txtDate1;
		private System.Windows.Forms.TextBox txtDate2;
		private System.Windows.Forms.Label lblDate2;
		private System.Windows.Forms.TextBox txtExpenseName;
		private System.Windows.Forms.TextBox txtNote;
		private System.Windows.Forms.Label lblExpenseName;
		private System.Windows.Forms.MenuItem menuItem1;
		/// <summary>
		/// Holds the form created on the first GetInstance call; every later call returns this same
		/// object, so control values persist between uses.
		/// </summary>
		private static frmAddEditSingleton uniqueInstance;
		private System.Windows.Forms.Form frmExp;
		private System.Windows.Forms.Form frmPass;
		private System.Windows.Forms.TextBox txtDue;
		private System.Windows.Forms.TextBox txtBalance;
		private System.Windows.Forms.Label lblDue;
		private System.Windows.Forms.Label lblBalance;
	    private System.Windows.Forms.Form frmAddress;
		private clsDataAccess clsData;
        /// <summary>
        /// The record fields below are static so the static EditItem can fill them without a form
        /// reference; the instance reads them later in LoadFields.
        /// </summary>
        private static bool m_EditMode = false;
		private static string m_OperationType;
		private static int m_ID;
		private static string m_Debt;
		private static string m_Amt;
		private static string m_Bal;
		private static string m_Note;
		private static string m_Dte1;
		private static string m_Dte2;
		private static string m_FinType;
		private static string m_Sched;
		/// <summary>
		/// When true, ResetFields leaves the controls unchanged. GetInstance clears it, while
		/// EditItem and a failed save set it.
		/// </summary>
		private static bool m_EditText = false;
        /// <summary>
        /// Set by EditItem; LoadFields uses it to choose the save button caption.
        /// </summary>
        private static bool m_button = false;
		/// <summary>
		/// Set at the start of every save attempt, successful or not; the next Paint outside edit
		/// mode calls ResetFields once and clears it.
		/// </summary>
		private bool blnSave = false;
		private System.Windows.Forms.Button button1;

		private frmAddEditSingleton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// "Add" zeroes m_ID so the address form gets no existing record; any other type, such as
		/// "Edit", keeps the ID that EditItem stored. Clearing m_EditText lets the reset after a
		/// later save empty the fields.
		/// </summary>
		public static frmAddEditSingleton GetInstance(string OperationType)
		{
			m_OperationType = OperationType;
			if (OperationType == "Add")
			{
				m_ID = 0;
			}
			if (uniqueInstance == null)
			{
				uniqueInstance = new frmAddEditSingleton();
			}
			m_EditText = false;
			return uniqueInstance;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.ComboBox cmbDays;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAddEditSingleton));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.txtExpenseName = new System.Windows.Forms.TextBox();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.lblExpenseName = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.radioPayment = new System.Windows.Forms.RadioButton();
			this.radioPersonal = new System.Windows.Forms.RadioButton();
			this.radioBusiness = new System.Windows.Forms.RadioButton();
			this.lblSchedule = new System.Windows.Forms.Label();
			this.cmbSchedule = new System.Windows.Forms.ComboBox();
			this.lblDate2 = new System.Windows.Forms.Label();
			this.btnAddress = new System.Windows.Forms.Button();
			this.lblDate1 = new System.Windows.Forms.Label();
			this.txtDate1 = new System.Windows.Forms.TextBox();
			this.txtDate2 = new System.Windows.Forms.TextBox();
			this.btnFinance = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.txtDue = new System.Windows.Forms.TextBox();
			this.txtBalance = new System.Windows.Forms.TextBox();
			this.lblDue = new System.Windows.Forms.Label();
			this.lblBalance = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.cmbDays = new System.Windows.Forms.ComboBox();
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem3);
			this.mainMenu1.MenuItems.Add(this.menuItem7);
			this.menuItem1.MenuItems.Add(this.menuItem2);
			this.menuItem1.Text = "&Close";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click_1);
			this.menuItem2.Text = "&Close Window";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			this.menuItem3.MenuItems.Add(this.menuItem5);
			this.menuItem3.MenuItems.Add(this.menuItem6);
			this.menuItem3.MenuItems.Add(this.menuItem4);
			this.menuItem3.Text = "&View";
			this.menuItem5.Text = "&Address";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			this.menuItem6.Text = "&Finance Charges";
			this.menuItem4.Text = "&Passwords Window";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			this.menuItem7.MenuItems.Add(this.menuItem8);
			this.menuItem7.Text = "&Delete";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			this.menuItem8.Text = "Delete Item";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			this.txtExpenseName.Location = new System.Drawing.Point(8, 24);
			this.txtExpenseName.MaxLength = 50;
			this.txtExpenseName.Multiline = true;
			this.txtExpenseName.Size = new System.Drawing.Size(112, 40);
			this.txtExpenseName.Text = "";
			this.txtExpenseName.TextChanged += new System.EventHandler(this.txtExpenseName_TextChanged);
			this.txtNote.Location = new System.Drawing.Point(120, 24);
			this.txtNote.MaxLength = 50;
			this.txtNote.Multiline = true;
			this.txtNote.Size = new System.Drawing.Size(112, 40);
			this.txtNote.Text = "";
			this.lblExpenseName.Location = new System.Drawing.Point(20, 8);
			this.lblExpenseName.Size = new System.Drawing.Size(88, 16);
			this.lblExpenseName.Text = "Name (Debtor)";
			this.lblNote.Location = new System.Drawing.Point(152, 8);
			this.lblNote.Size = new System.Drawing.Size(56, 16);
			this.lblNote.Text = "Notes";
			this.lblNote.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.radioPayment.Location = new System.Drawing.Point(8, 72);
			this.radioPayment.Size = new System.Drawing.Size(120, 16);
			this.radioPayment.Text = "Payment Due";
			this.radioPayment.Click += new System.EventHandler(this.radioPayment_Click);
			this.radioPayment.CheckedChanged += new System.EventHandler(this.radioPayment_CheckedChanged);
			this.radioPersonal.Location = new System.Drawing.Point(8, 92);
			this.radioPersonal.Size = new System.Drawing.Size(120, 16);
			this.radioPersonal.Text = "Personal Expense";
			this.radioPersonal.Click += new System.EventHandler(this.radioPersonal_Click);
			this.radioPersonal.CheckedChanged += new System.EventHandler(this.radioPersonal_CheckedChanged);
			this.radioBusiness.Location = new System.Drawing.Point(8, 112);
			this.radioBusiness.Size = new System.Drawing.Size(120, 16);
			this.radioBusiness.Text = "Business Expense";
			this.radioBusiness.Click += new System.EventHandler(this.radioBusiness_Click);
			this.radioBusiness.CheckedChanged += new System.EventHandler(this.radioBusiness_CheckedChanged);
			this.lblSchedule.Location = new System.Drawing.Point(156, 72);
			this.lblSchedule.Size = new System.Drawing.Size(56, 32);
			this.lblSchedule.Text = "Payment  Schedule";
			this.lblSchedule.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblSchedule.Visible = false;
			this.cmbSchedule.Location = new System.Drawing.Point(144, 104);
			this.cmbSchedule.Size = new System.Drawing.Size(88, 22);
			this.cmbSchedule.Visible = false;
			this.cmbSchedule.SelectedIndexChanged += new System.EventHandler(this.cmbSchedule_SelectedIndexChanged);
			this.lblDate2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.lblDate2.Location = new System.Drawing.Point(176, 132);
			this.lblDate2.Size = new System.Drawing.Size(56, 32);
			this.lblDate2.Text = "2nd Date Due";
			this.lblDate2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblDate2.Visible = false;
			this.btnAddress.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnAddress.Location = new System.Drawing.Point(92, 240);
			this.btnAddress.Size = new System.Drawing.Size(56, 24);
			this.btnAddress.Text = "Address";
			this.btnAddress.Click += new System.EventHandler(this.btnAddress_Click);
			this.lblDate1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.lblDate1.Location = new System.Drawing.Point(128, 132);
			this.lblDate1.Size = new System.Drawing.Size(48, 24);
			this.lblDate1.Text = "1st Date Due";
			this.lblDate1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblDate1.Visible = false;
			this.txtDate1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtDate1.Location = new System.Drawing.Point(120, 160);
			this.txtDate1.Size = new System.Drawing.Size(56, 21);
			this.txtDate1.Text = "";
			this.txtDate1.Visible = false;
			this.txtDate1.TextChanged += new System.EventHandler(this.txtDate1_TextChanged);
			this.txtDate2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.txtDate2.ForeColor = System.Drawing.Color.Red;
			this.txtDate2.Location = new System.Drawing.Point(176, 160);
			this.txtDate2.Size = new System.Drawing.Size(56, 21);
			this.txtDate2.Text = "";
			this.txtDate2.Visible = false;
			this.txtDate2.TextChanged += new System.EventHandler(this.txtDate2_TextChanged);
			this.btnFinance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnFinance.Location = new System.Drawing.Point(120, 200);
			this.btnFinance.Size = new System.Drawing.Size(56, 24);
			this.btnFinance.Text = "APR(%)";
			this.btnFinance.Visible = false;
			this.btnFinance.Click += new System.EventHandler(this.btnFinance_Click);
			this.btnSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnSave.Location = new System.Drawing.Point(12, 240);
			this.btnSave.Size = new System.Drawing.Size(56, 24);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.txtDue.Location = new System.Drawing.Point(8, 160);
			this.txtDue.MaxLength = 17;
			this.txtDue.Size = new System.Drawing.Size(56, 22);
			this.txtDue.Text = "";
			this.txtDue.Visible = false;
			this.txtDue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDue_KeyPress);
			this.txtDue.TextChanged += new System.EventHandler(this.txtDue_TextChanged);
			this.txtBalance.Location = new System.Drawing.Point(64, 160);
			this.txtBalance.MaxLength = 17;
			this.txtBalance.Size = new System.Drawing.Size(56, 22);
			this.txtBalance.Text = "";
			this.txtBalance.Visible = false;
			this.txtBalance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBalance_KeyPress);
			this.txtBalance.TextChanged += new System.EventHandler(this.txtBalance_TextChanged);
			this.lblDue.Location = new System.Drawing.Point(8, 144);
			this.lblDue.Size = new System.Drawing.Size(56, 16);
			this.lblDue.Text = "Amt Due";
			this.lblDue.Visible = false;
			this.lblBalance.Location = new System.Drawing.Point(72, 144);
			this.lblBalance.Size = new System.Drawing.Size(48, 16);
			this.lblBalance.Text = "Balance";
			this.lblBalance.Visible = false;
			this.button1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.button1.Location = new System.Drawing.Point(172, 240);
			this.button1.Size = new System.Drawing.Size(56, 24);
			this.button1.Text = "Close";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.cmbDays.Location = new System.Drawing.Point(120, 160);
			this.cmbDays.Size = new System.Drawing.Size(112, 22);
			this.cmbDays.Visible = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.ControlBox = false;
			this.Controls.Add(this.cmbDays);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.lblBalance);
			this.Controls.Add(this.lblDue);
			this.Controls.Add(this.txtBalance);
			this.Controls.Add(this.txtDue);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnFinance);
			this.Controls.Add(this.txtDate2);
			this.Controls.Add(this.txtDate1);
			this.Controls.Add(this.btnAddress);
			this.Controls.Add(this.lblDate2);
			this.Controls.Add(this.lblSchedule);
			this.Controls.Add(this.cmbSchedule);
			this.Controls.Add(this.radioBusiness);
			this.Controls.Add(this.radioPersonal);
			this.Controls.Add(this.radioPayment);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.lblExpenseName);
			this.Controls.Add(this.txtNote);
			this.Controls.Add(this.txtExpenseName);
			this.Controls.Add(this.lblDate1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "Add / Edit Expenses";
			this.Load += new System.EventHandler(this.frmAddEdit_Load);
			this.Paint += new PaintEventHandler(this.frmAddEditSingleton_Paint);

		}
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Dispose();
		}

		private void menuItem1_Click_1(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Hiding rather than disposing keeps the instance alive, so GetInstance can return it
		/// again.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Hide();
		}

		/// <summary>
		/// The schedule order matters because ViewSettings and btnSave rely on it: index 0 is
		/// Weekly, 1 Bi-Weekly, 2 Monthly, 3 Semi-Annually, 4 Annually, and 5 falls to the default
		/// case.
		/// </summary>
		private void frmAddEdit_Load(object sender, System.EventArgs e)
		{
			cmbSchedule.Items.Clear();
			cmbSchedule.Items.Add("Weekly");
            cmbSchedule.Items.Add("Bi-Weekly");
			cmbSchedule.Items.Add("Monthly");
			cmbSchedule.Items.Add("Semi-Annually");
			cmbSchedule.Items.Add("Annually");
			cmbSchedule.Items.Add("One-Time Payment");

			cmbDays.Items.Add("Monday");
			cmbDays.Items.Add("Tuesday");
			cmbDays.Items.Add("Wednesday");
			cmbDays.Items.Add("Thursday");
			cmbDays.Items.Add("Friday");
			cmbDays.Items.Add("Saturday");
			cmbDays.Items.Add("Sunday");
		}

		/// <summary>
		/// Only stores values and sets flags; no control changes until the next Paint calls
		/// LoadFields. A GetInstance call made after this clears m_EditText again but keeps the
		/// stored values.
		/// </summary>
		public static void EditItem(int ID, string Debt, string Amt, string Bal, string Note, string Dte1, string Dte2, string FinType, string Sched)
		{
			m_ID = ID;
			m_Debt = Debt;
			m_Amt = Amt;
			m_Bal = Bal;
			m_Note = Note;
			m_Dte1 = Dte1;
			m_Dte2 = Dte2;
			m_FinType = FinType;
			m_Sched = Sched;
			m_EditMode = true;
			m_EditText = true;
		    m_button = true;
		}

		/// <summary>
		/// The schedule combo is made visible before ViewSettings runs, because ViewSettings shows
		/// the date controls only while that combo is visible.
		/// </summary>
		private void radioPayment_Click(object sender, System.EventArgs e)
		{
			cmbSchedule.Visible = true;
			lblSchedule.Visible = true;
			ViewSettings();
            lblDue.Visible = true;
            txtDue.Visible = true;
            lblDue.Text = "Amt Due";
			lblBalance.Visible = true;
			txtBalance.Visible = true;
			lblBalance.Text = "Balance";
			lblDate2.Text = "2nd Date Due";
			lblNote.Text = "Note"; 

		}

		private void radioPersonal_Click(object sender, System.EventArgs e)
		{
			// Hiding the schedule first makes ViewSettings hide both dates and the weekday combo;
			// the lines after it then re-show the second date as the payment date.
			cmbSchedule.Visible = false;
			lblSchedule.Visible = false;
			ViewSettings();
			lblDue.Visible = true;
			txtDue.Visible = true;
			lblDue.Text = "Amount Paid";
			lblBalance.Visible = true;
			txtBalance.Visible = true;
			lblBalance.Text = "Balance";
			lblDate2.Visible = true;
			txtDate2.Visible = true;  
			// Setting Text fires txtDate2_TextChanged, which turns the colour black, so the red
			// must be applied afterwards to mark today's date as a default.
			txtDate2.Text = System.DateTime.Today.Date.ToShortDateString();
			txtDate2.ForeColor = System.Drawing.Color.Red; 
			lblDate2.Text = "\nDate Paid";
			lblNote.Text = "Paid To";
		}

		private void radioBusiness_Click(object sender, System.EventArgs e)
		{
			cmbSchedule.Visible = false;
			lblSchedule.Visible = false;
			ViewSettings();
			lblDue.Visible = true;
			txtDue.Visible = true;
			lblDue.Text = "Amount Paid";
			lblBalance.Visible = true;
			txtBalance.Visible = true;
			lblBalance.Text = "Balance";
			lblDate2.Visible = true;
			txtDate2.Visible = true;  
			txtDate2.Text = System.DateTime.Today.Date.ToShortDateString();
			txtDate2.ForeColor = System.Drawing.Color.Red; 
			lblDate2.Text = "\nDate Paid";
			lblNote.Text = "Paid To";
		}

		/// <summary>
		/// A new schedule choice re-runs the layout so the matching date controls appear.
		/// </summary>
		private void cmbSchedule_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		    ViewSettings();
			
		}
		/// <summary>
		/// Chooses the visible date controls from the schedule index and from whether the schedule
		/// combo is shown. With the combo hidden, every branch except -1 hides both dates and the
		/// weekday combo. Example: a payment with "Monthly" (index 2) shows only the first date,
		/// filled with today's date in red.
		/// </summary>
		private void ViewSettings()
		{
		switch (cmbSchedule.SelectedIndex)
		{
			// No schedule selected: hide every date control and restore the payment labels on the
			// amount fields.
			case -1:
				lblDate1.Visible = false;
				txtDate1.Visible = false;
				lblDate2.Visible = false;
				txtDate2.Visible = false;
				lblDue.Visible = true;
				lblDue.Text = "Amt Due";
				txtDue.Visible = true;
				lblBalance.Visible = true;
				lblBalance.Text = "Balance";
				txtBalance.Visible = true;
				cmbDays.Visible = false;
				break;
			case 0: 
				if (cmbSchedule.Visible)
				{
					lblDate1.Visible = true;
					txtDate1.Visible = true; 
					// Filling the text triggers the black TextChanged colour, so the red on the
					// next line must follow it.
					txtDate1.Text = System.DateTime.Today.Date.ToShortDateString();
					txtDate1.ForeColor = System.Drawing.Color.Red; 
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					// Weekly uses a weekday instead of a date; cmbDays sits at the same position
					// as txtDate1.
					cmbDays.Visible = true;
					// Preselecting Monday means the weekday check in btnSave passes unless the
					// user types something else.
					cmbDays.SelectedIndex = 0;
				}
				else 
				{
					lblDate1.Visible = false;
					txtDate1.Visible = false;
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					cmbDays.Visible = false;
				}
				break;
			// Bi-Weekly shows both dates; Semi-Annually (case 3) does the same.
			case 1:
				if (cmbSchedule.Visible)
				{
					lblDate1.Visible = true;
					txtDate1.Visible = true;   
					txtDate1.Text = System.DateTime.Today.Date.ToShortDateString();
					txtDate1.ForeColor = System.Drawing.Color.Red; 
					lblDate2.Visible = true;
					txtDate2.Visible = true;
					txtDate2.Text = System.DateTime.Today.Date.ToShortDateString();
					txtDate2.ForeColor = System.Drawing.Color.Red; 
					cmbDays.Visible = false;
				}
				else 
				{
					lblDate1.Visible = false;
					txtDate1.Visible = false;
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					cmbDays.Visible = false;
				}
				break;
			case 2: 
				if (cmbSchedule.Visible)
				{
					lblDate1.Visible = true;
					txtDate1.Visible = true; 
					txtDate1.Text = System.DateTime.Today.Date.ToShortDateString();
					txtDate1.ForeColor = System.Drawing.Color.Red; 
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					cmbDays.Visible = false;
				}
				else 
				{
					lblDate1.Visible = false;
					txtDate1.Visible = false;
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					cmbDays.Visible = false;
				}
				break;
			case 3:
				if (cmbSchedule.Visible)
				{
					lblDate1.Visible = true;
					txtDate1.Visible = true;   
					txtDate1.Text = System.DateTime.Today.Date.ToShortDateString();
					txtDate1.ForeColor = System.Drawing.Color.Red; 
					lblDate2.Visible = true;
					txtDate2.Visible = true;
					txtDate2.Text = System.DateTime.Today.Date.ToShortDateString();
					txtDate2.ForeColor = System.Drawing.Color.Red; 
					cmbDays.Visible = false;
				}
				else 
				{
					lblDate1.Visible = false;
					txtDate1.Visible = false;
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					cmbDays.Visible = false;
				}
				break;
			case 4:
				if (cmbSchedule.Visible)
				{
					lblDate1.Visible = true;
					txtDate1.Visible = true;   
					txtDate1.Text = System.DateTime.Today.Date.ToShortDateString();
					txtDate1.ForeColor = System.Drawing.Color.Red; 
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					cmbDays.Visible = false;
				}
				else 
				{
					lblDate1.Visible = false;
					txtDate1.Visible = false;
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					cmbDays.Visible = false;
				}
				break;
			default:
				if (cmbSchedule.Visible)
				{
					lblDate1.Visible = true;
					txtDate1.Visible = true;   
					txtDate1.Text = System.DateTime.Today.Date.ToShortDateString();
					txtDate1.ForeColor = System.Drawing.Color.Red; 
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					cmbDays.Visible = false;
				}
				else 
				{
					lblDate1.Visible = false;
					txtDate1.Visible = false;
					lblDate2.Visible = false;
					txtDate2.Visible = false;
					cmbDays.Visible = false;
				}
				break;
			}
		}
		
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// The password form is fetched once and kept in frmPass; later clicks just show it
			// again.
			if (frmPass == null) 
			{
				frmPass = frmPasswordSingleton.GetInstance();
				frmPass.Show();
			} 
			else
			{
				frmPass.Show(); 
			} 
		}


		private void btnAddress_Click(object sender, System.EventArgs e)
		{
			// Calls GetInstance with the current m_ID on every click, whereas the View > Address
			// menu item calls it only the first time and then reuses the form it stored.
			Form frmAdd = frmAddressSingleton.GetInstance(m_ID);
			frmAdd.Show();
				
			
		}

		private void btnFinance_Click(object sender, System.EventArgs e)
		{
	
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			if (frmAddress == null) 
			{
				frmAddress = frmAddressSingleton.GetInstance(m_ID);
				frmAddress.Show();
			} 
			else
			{
				frmAddress.Show(); 
			} 

		}

		private void radioPayment_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void radioPersonal_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void radioBusiness_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Stays true; its only use is the comparison at the weekday check, which makes that
			// check apply only while cmbDays is visible.
			bool blnReturn = true;
			string FinType = "";
			bool blnValid = false;
			string Type = "";
			string strDte1 = "";
			string strDte2 = "";
			int intRoute = 0;
			// Set before validation, so even a failed attempt makes the next Paint call
			// ResetFields; the outer catch sets m_EditText so that this reset keeps the user's
			// input.
			blnSave = true;
			string Err = "";
			
			try
			{
				// These parses only validate: an empty field counts as "0", and text such as
				// "12.5x" throws FormatException, which the outer catch maps to defined error 3.
				decimal.Parse(txtDue.Text == "" ? "0" : txtDue.Text);
				decimal.Parse(txtBalance.Text == "" ? "0" : txtBalance.Text);
				
				Validate validate = new Validate();
				bool blnDue = false;
				bool blnBalance = false;
				bool blnDay = false;
				
				// The single "|" evaluates both sides; an empty field counts as valid.
				blnDue = txtDue.Text == "" | validate.FloatNumber(txtDue.Text);
				blnBalance = txtBalance.Text == "" | validate.FloatNumber(txtBalance.Text);
				// The weekday text passes if Validate.DateStr accepts it or it is one of the
				// listed day names, such as "Monday".
				blnDay = validate.DateStr(cmbDays.Text) | cmbDays.Items.Contains(cmbDays.Text);
				
				validate = null;
				
				if (blnDue == false | blnBalance == false)
				{
					// Err is set before throwing so the outer catch reports defined error 1 rather
					// than the exception's type name.
					Err = "InvalidNumberException";
					throw (new System.Exception());
				} // don't remove this '|' will ckeck numinput when am date are wrong 
				else
				{
					if (blnDay == false & cmbDays.Visible == blnReturn) 
					{
						Err = "InvalidDateException";
						throw (new System.Exception());
					}
				} 
				// The selected radio button becomes the finance type; with none selected, a
				// message is shown and nothing is saved.
				if (radioPayment.Checked)
				{
					FinType = "Payment";
					blnValid = true;
				}  
				else if (radioPersonal.Checked)
				{
					FinType = "Personal";
					blnValid = true;
				}
				else if (radioBusiness.Checked)
				{
					FinType = "Business";
					blnValid = true;
				}
				else
				{
					blnValid = false;
					MessageBox.Show("Please Select An Expense Type Option");
				}
				// The schedule and first date are read only while the schedule combo is visible.
				// For Weekly, the weekday name becomes the first date. With nothing selected,
				// SelectedItem is null, and the resulting exception reaches the outer catch's
				// default branch.
				if (cmbSchedule.Visible)
				{
					Type = cmbSchedule.SelectedItem.ToString();
					if (Type == "Weekly")
					{
						strDte1 = cmbDays.Text;
					}
					else
					{
						strDte1 = txtDate1.Text.Trim();
					}
				}
				if (txtDate2.Visible)
				{
					strDte2 = txtDate2.Text.Trim();
				}
								
				if (blnValid == true)
				{

			// This inner try handles its own errors, so they never reach the outer catch and
			// m_EditText stays unchanged on those failures.
			try 
			{
						clsData = clsDataAccess.GetInstance();
						if (txtExpenseName.Text != "") 
						{
							switch (m_OperationType)
							{
								case "Add":
									// A new record takes the highest existing ID plus one; for
									// example, 41 becomes 42. Any other operation type, including
									// the empty string left by a previous save, leaves clsData.ID
									// as it was.
									clsData.ID = clsData.GetMaxID() + 1; 
									break;
								case "Edit":
									clsData.ID = m_ID;
									break;
							}
							clsData.Debt = txtExpenseName.Text.Trim();
							clsData.Note = txtNote.Text.Trim();
							clsData.FinanceType = FinType;
							clsData.ScheduleType = Type;
							if (txtDue.Text != "") 
							{
								intRoute = 1;
								System.Convert.ToDouble(txtDue.Text);
								clsData.AmountDue = txtDue.Text;
							} 
							else 
							{
								intRoute = 1;
								clsData.AmountDue = "0.00";
							}
							if (txtBalance.Text != "") 
							{
								intRoute = 1;
								System.Convert.ToDouble(txtBalance.Text);
								clsData.Balance = txtBalance.Text;
							} 
							else 
							{
								intRoute = 1;
								clsData.Balance = "0.00";
							}
							intRoute = 2;
							if (txtDate1.Visible)
							{
								// The first date is parsed only when the weekday combo is hidden,
								// since for Weekly it holds a day name.
								if (cmbDays.Visible == false)
								{ 
									System.Convert.ToDateTime(txtDate1.Text.Trim());
								} 
								clsData.DueDate1 = strDte1;
							}
							if (txtDate2.Visible) 
							{
								System.Convert.ToDateTime(txtDate2.Text.Trim());
								clsData.DueDate2 = strDte2;
							}
							// After saving, the operation type and the input fields are cleared,
							// so another save needs GetInstance to set the type again.
							clsData.SaveData("Expense", m_OperationType);
							m_OperationType = "";
							txtExpenseName.Text = "";
							txtNote.Text = "";
							txtDue.Text = "";
							txtBalance.Text = "";
							txtDate1.Text = "";
							txtDate2.Text = "";

							} 
							else 
							{
								// An empty name is signalled with this exception; the first inner
								// catch turns it into a traced message.
								throw new System.NullReferenceException();
							}
							// Reached only when no exception was thrown above; any failure skips
							// it and leaves this form open.
							clsData.CancelOperation();
							// The expense list form is fetched once and cached; each successful
							// save shows it and hides this form.
							if (frmExp == null) 
							{
								frmExp = frmExpSingleton.GetInstance();
								frmExp.Show();
								Hide();
							} 
							else
							{
								frmExp.Show(); 
								Hide();
							}
				}
				catch(System.NullReferenceException )
				{
					string strErrorMessage = "Please enter a Provider Name for your password.";
					HouseholdInventory.clsErrors err = new HouseholdInventory.clsErrors();
					err.ErrorTrace(strErrorMessage);		
					err = null;
				}
				catch (System.FormatException)
				{
					string strErrorMessage = "";
					if (intRoute == 1) 
					{
						strErrorMessage = "Please Enter A Numerical Amount." ;
					}
					else if (intRoute == 2) 
					{
						strErrorMessage = "Please Enter A Valid Date Value.";
				    }
					else 
					{
						strErrorMessage = "Text Error Encountered In Input Field." ; 
					}
					HouseholdInventory.clsErrors err = new HouseholdInventory.clsErrors();
					err.ErrorTrace(strErrorMessage);		
					err = null;
				}
				catch (System.Exception ex)
				{
					HouseholdInventory.clsErrors err = new HouseholdInventory.clsErrors();
					err.ErrorTrace(ex.Message);	
					err = null;
				}
			}
			}
			catch (System.Exception ex)
			{
				// An empty Err means the exception did not come from the checks above, so its type
				// name picks the branch; for example, a FormatException from decimal.Parse becomes
				// defined error 3.
				if (Err == "")
				{
					Err = ex.GetType().Name;
				}
				HouseholdInventory.clsErrors err = new HouseholdInventory.clsErrors();
				switch (Err) 
				{
					case "InvalidNumberException":
						err.ErrorDefined(1);
						err = null;
						break;
					case "InvalidDateException":
						err.ErrorDefined(2);
						err = null;
						break;
					case "FormatException":
						err.ErrorDefined(3);
						err = null;
						break;
					default :
						err.ErrorTrace(ex.Message);
						err = null;
						break;
				}
				// Keeps the entered values: the ResetFields call triggered by blnSave sees this
				// flag and skips clearing.
				m_EditText = true;
			}
				
		}

		private void LoadFields()
		{
			// Setting Checked does not raise Click, so each branch calls the Click handler
			// directly to update the layout. An unknown or null type falls back to Payment.
			switch (m_FinType)
			{
				case "Payment":
					radioPayment.Checked = true;
					radioPayment_Click(radioPayment, EventArgs.Empty);
					break;
				case "Personal":
					radioPersonal.Checked = true;
					radioPersonal_Click(radioPersonal, EventArgs.Empty);
					break;
				case "Business":
					radioBusiness.Checked = true;
					radioBusiness_Click(radioBusiness, EventArgs.Empty);
					break;
				default :
					radioPayment.Checked = true;
					radioPayment_Click(radioPayment, EventArgs.Empty);
					break;
			}
			txtExpenseName.Text = m_Debt;
			txtNote.Text = m_Note;
			txtDue.Text = m_Amt;
			txtBalance.Text = m_Bal;
			cmbSchedule.Text = m_Sched;
			// A Weekly record stores its weekday in the first date, so it is restored into cmbDays
			// instead of txtDate1.
			if (m_Sched == "Weekly")
			{
				cmbDays.Text = m_Dte1;
			}
			else
			{
				txtDate1.Text = m_Dte1;
			}
			txtDate2.Text = m_Dte2;
            if (m_button == true )
            {
                btnSave.Text = "&Update"; 
            }
            else
            {
                btnSave.Text = "&Save"; 
            }
            


		}

		
		/// <summary>
		/// Paint can run many times, so the one-time work here depends on flags that are cleared
		/// once used: m_EditMode after loading, and blnSave after resetting.
		/// </summary>
		private void frmAddEditSingleton_Paint(object sender, PaintEventArgs e)
		{
		   
            {
           
				if (m_EditMode) 
				{
				   LoadFields();
				   m_EditMode = false;
                   btnSave.Text = "Update";
                  this.Text = "Edit Expense"; 
				} 
				else 
				{
				// Outside edit mode, the captions switch to Add unless the operation type is
				// "Edit".
				if (m_OperationType != "Edit")
				{
					btnSave.Text = "Save";
					this.Text = "Add Expense";
				}
				if (blnSave) 
				{
					ResetFields();
					blnSave = false;
				}
				}
            
				// In Add mode m_ID is 0, so the address button is disabled until the form is
				// opened for an existing record.
				if (m_OperationType == "Add")
				{
					btnAddress.Enabled = false;
				}
				else
				{
					btnAddress.Enabled = true;
				}
            
		    }      
           
		}

		/// <summary>
		/// Clears only the name, note and amount fields before hiding; the dates, radio buttons and
		/// schedule keep their state.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			txtExpenseName.Text = ""; 
			txtNote.Text = "";
			txtDue.Text = "";
			txtBalance.Text = "";
			Hide();
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
		    // The default button is No (Button2), so pressing Enter does not delete; on Yes, the
		    // record with the current m_ID is deleted and the form is hidden.
		    if (MessageBox.Show("Are You Sure You Want To Delete The Current Item?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) 
			{
				clsData = clsDataAccess.GetInstance();
				clsData.DeleteExpense(m_ID); 
				Hide();
			    
			}
		}

		/// <summary>
		/// Any text change, including one made by code, turns the date black; red therefore marks a
		/// default that has not been edited since the code set it.
		/// </summary>
		private void txtDate1_TextChanged(object sender, System.EventArgs e)
		{
			txtDate1.ForeColor = System.Drawing.Color.Black; 
		}

		private void txtDate2_TextChanged(object sender, System.EventArgs e)
		{
			txtDate2.ForeColor = System.Drawing.Color.Black;
		}

		private void txtBalance_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txtExpenseName_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// This is a one-time gate: when m_EditText is true the clearing is skipped, and the flag
		/// is cleared either way so the next reset clears normally.
		/// </summary>
		private void ResetFields()
		{
			if (m_EditText == false) 
			{
				txtExpenseName.Text = ""; 
				txtNote.Text = "";
				txtDue.Text = "";
				txtBalance.Text = "";
				cmbSchedule.Text = "";
				txtDate1.Text = "";
				txtDate2.Text = "";
				txtDate1.Visible = false;
				txtDate2.Visible = false;
				radioPayment.Checked = false;
				radioPersonal.Checked = false;
				radioBusiness.Checked = false;
				lblSchedule.Visible = false;
				cmbSchedule.Visible = false;
				lblDate1.Visible = false;
				lblDate2.Visible = false;
			}
			m_EditText = false;
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			
		}

		private void txtDue_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txtDue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '$')
			{
				e.Handled = true;
			}
		}

		private void txtBalance_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Same '$' filter as the amount field, for the balance.
			if (e.KeyChar == '$')
			{
				e.Handled = true;
			}
		}

	}
	

}
