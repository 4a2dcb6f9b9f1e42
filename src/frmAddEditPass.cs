/*
 * Edits one password record in a single reused window. Callers get the window through GetInstance,
 * which records whether the next save adds or edits and which ID it targets, then fills the text
 * boxes from the given row or blanks them. Save checks that a provider is entered, copies the
 * trimmed fields onto clsDataAccess and saves them as a "Password" record. It then clears the form
 * and returns to frmPasswordSingleton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Personal_Touch
{
	/// <summary>
	/// Adds and edits the passwords listed by frmPasswordSingleton.
	/// </summary>
	public class frmAddEditPassSingleton : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProvider;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblLogon;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.Label lblPin;
		private System.Windows.Forms.Label lblAccountNo;
		private System.Windows.Forms.TextBox txtProvider;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtLogon;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtUserID;
		private System.Windows.Forms.TextBox txtPin;
		private System.Windows.Forms.TextBox txtAccountNo;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private static frmAddEditPassSingleton uniqueInstance;
		/// <summary>
		/// Set on every GetInstance call, so the latest caller decides how the shared window saves;
		/// "Add" and "Edit" are the values btnSave_Click acts on.
		/// </summary>
		private static string m_OperationType;
		private static int m_PassID;
		private clsDataAccess clsData;

		private frmAddEditPassSingleton()
		{
			InitializeComponent();
		}

		public static frmAddEditPassSingleton GetInstance(string OperationType)
		{
			// The Add path passes ID 0 and no row, so every field is blanked.
			return GetInstance(OperationType, 0, null);
		}

		public static frmAddEditPassSingleton GetInstance(string OperationType, int PassID, DataRow aRow)
		{
			m_OperationType = OperationType;
			m_PassID = PassID;
			if (uniqueInstance == null)
			{
				uniqueInstance = new frmAddEditPassSingleton();
			}
			// Runs on each call, not only on creation, so a reused window never keeps the previous
			// record's text.
			uniqueInstance.LoadFields(aRow);
			return uniqueInstance;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblProvider = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblLogon = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblUserID = new System.Windows.Forms.Label();
			this.lblPin = new System.Windows.Forms.Label();
			this.lblAccountNo = new System.Windows.Forms.Label();
			this.txtProvider = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.txtLogon = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtUserID = new System.Windows.Forms.TextBox();
			this.txtPin = new System.Windows.Forms.TextBox();
			this.txtAccountNo = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblProvider.Location = new System.Drawing.Point(8, 11);
			this.lblProvider.Size = new System.Drawing.Size(80, 16);
			this.lblProvider.Text = "Provider";
			this.lblDescription.Location = new System.Drawing.Point(8, 39);
			this.lblDescription.Size = new System.Drawing.Size(80, 16);
			this.lblDescription.Text = "Description";
			this.lblLogon.Location = new System.Drawing.Point(8, 67);
			this.lblLogon.Size = new System.Drawing.Size(80, 16);
			this.lblLogon.Text = "Logon";
			this.lblPassword.Location = new System.Drawing.Point(8, 95);
			this.lblPassword.Size = new System.Drawing.Size(80, 16);
			this.lblPassword.Text = "Password";
			this.lblUserID.Location = new System.Drawing.Point(8, 123);
			this.lblUserID.Size = new System.Drawing.Size(80, 16);
			this.lblUserID.Text = "User ID";
			this.lblPin.Location = new System.Drawing.Point(8, 151);
			this.lblPin.Size = new System.Drawing.Size(80, 16);
			this.lblPin.Text = "Pin";
			this.lblAccountNo.Location = new System.Drawing.Point(8, 179);
			this.lblAccountNo.Size = new System.Drawing.Size(80, 16);
			this.lblAccountNo.Text = "Account No.";
			this.txtProvider.Location = new System.Drawing.Point(96, 8);
			this.txtProvider.MaxLength = 75;
			this.txtProvider.Size = new System.Drawing.Size(136, 22);
			this.txtDescription.Location = new System.Drawing.Point(96, 36);
			this.txtDescription.MaxLength = 75;
			this.txtDescription.Size = new System.Drawing.Size(136, 22);
			this.txtLogon.Location = new System.Drawing.Point(96, 64);
			this.txtLogon.MaxLength = 50;
			this.txtLogon.Size = new System.Drawing.Size(136, 22);
			this.txtPassword.Location = new System.Drawing.Point(96, 92);
			this.txtPassword.MaxLength = 50;
			this.txtPassword.Size = new System.Drawing.Size(136, 22);
			this.txtUserID.Location = new System.Drawing.Point(96, 120);
			this.txtUserID.MaxLength = 50;
			this.txtUserID.Size = new System.Drawing.Size(136, 22);
			this.txtPin.Location = new System.Drawing.Point(96, 148);
			this.txtPin.MaxLength = 50;
			this.txtPin.Size = new System.Drawing.Size(136, 22);
			this.txtAccountNo.Location = new System.Drawing.Point(96, 176);
			this.txtAccountNo.MaxLength = 20;
			this.txtAccountNo.Size = new System.Drawing.Size(136, 22);
			this.btnSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnSave.Location = new System.Drawing.Point(12, 240);
			this.btnSave.Size = new System.Drawing.Size(56, 24);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(172, 240);
			this.btnClose.Size = new System.Drawing.Size(56, 24);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.ControlBox = false;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtAccountNo);
			this.Controls.Add(this.txtPin);
			this.Controls.Add(this.txtUserID);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtLogon);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtProvider);
			this.Controls.Add(this.lblAccountNo);
			this.Controls.Add(this.lblPin);
			this.Controls.Add(this.lblUserID);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblLogon);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblProvider);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Add / Edit Password";
		}
		#endregion

		//"Edit" shows the row given; "Add" clears the fields.
		private void LoadFields(DataRow aRow)
		{
			txtProvider.Text = aRow == null ? "" : aRow["Provider"].ToString();
			txtDescription.Text = aRow == null ? "" : aRow["Descr"].ToString();
			txtLogon.Text = aRow == null ? "" : aRow["Logon"].ToString();
			txtPassword.Text = aRow == null ? "" : aRow["Password"].ToString();
			txtUserID.Text = aRow == null ? "" : aRow["UserID"].ToString();
			txtPin.Text = aRow == null ? "" : aRow["Pin"].ToString();
			txtAccountNo.Text = aRow == null ? "" : aRow["Account"].ToString();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// A provider of only spaces counts as empty; the error is reported and nothing is
			// saved.
			if (txtProvider.Text.Trim() == "")
			{
				HouseholdInventory.clsErrors err = new HouseholdInventory.clsErrors();
				err.ErrorTrace("Please enter a Provider Name for your password.");
				err = null;
				return;
			}

			clsData = clsDataAccess.GetInstance();
			// An operation type other than "Add" or "Edit" sets no ID, so the save uses whatever
			// ID clsData already held.
			switch (m_OperationType)
			{
				case "Add":
					// A new ID is one past the current maximum; a highest ID of 7 gives 8.
					clsData.ID = clsData.GetMaxID() + 1;
					break;
				case "Edit":
					clsData.ID = m_PassID;
					break;
			}
			clsData.Provider = txtProvider.Text.Trim();
			clsData.Description = txtDescription.Text.Trim();
			clsData.Logon = txtLogon.Text.Trim();
			clsData.Password = txtPassword.Text.Trim();
			clsData.UserID = txtUserID.Text.Trim();
			clsData.Pin = txtPin.Text.Trim();
			clsData.AccountNo = txtAccountNo.Text.Trim();
			clsData.SaveData("Password", m_OperationType);
			clsData.CancelOperation();

			// Blanked before hiding so the next Add starts empty; the list window is shown before
			// this one hides.
			LoadFields(null);
			frmPasswordSingleton.GetInstance().Show();
			Hide();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Hides without clearing, so the text stays until the next GetInstance reloads it.
			// With ControlBox off, this button is the window's only way to close.
			Hide();
		}
	}
}
