/*
 * Shows the contact details kept for one expense in a single reused window and adds new ones for
 * it. GetInstance creates the window once and then calls SetID, which loads the expense's address
 * rows through clsDataAccess and shows the last one. Save copies the trimmed text boxes onto
 * clsDataAccess under the same ID and calls AddAddress, leaving the window open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Personal_Touch
{
	/// <summary>
	/// Shows and saves the address of an expense.
	/// </summary>
	public class frmAddressSingleton : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblPhone;
		private System.Windows.Forms.Label lblFax;
		private System.Windows.Forms.Label lblEMail;
		private System.Windows.Forms.Label lblWebAddress;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.TextBox txtFax;
		private System.Windows.Forms.TextBox txtEMail;
		private System.Windows.Forms.TextBox txtWebAddress;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private static frmAddressSingleton uniqueInstance;
		/// <summary>
		/// The expense ID that Save writes to; set by SetID.
		/// </summary>
		private static int m_ID;
		private clsDataAccess clsData;

		private frmAddressSingleton()
		{
			InitializeComponent();
		}

		public static frmAddressSingleton GetInstance(int ID)
		{
			if (uniqueInstance == null)
			{
				uniqueInstance = new frmAddressSingleton();
			}
			SetID(ID);
			return uniqueInstance;
		}

		//Shows the last address saved for the expense, or empty fields.
		public static void SetID(int ID)
		{
			// Uses uniqueInstance, so it must run after GetInstance has created the window; before
			// that it throws a NullReferenceException.
			m_ID = ID;
			DataTable dtAddress = clsDataAccess.GetInstance().LoadAddress(ID);
			// The last row wins: three rows show Rows[2], and no rows blank every field.
			DataRow aRow = dtAddress.Rows.Count == 0 ? null : dtAddress.Rows[dtAddress.Rows.Count - 1];
			uniqueInstance.txtAddress.Text = aRow == null ? "" : aRow["Address"].ToString();
			uniqueInstance.txtPhone.Text = aRow == null ? "" : aRow["Phone"].ToString();
			uniqueInstance.txtFax.Text = aRow == null ? "" : aRow["Fax"].ToString();
			uniqueInstance.txtEMail.Text = aRow == null ? "" : aRow["EMail"].ToString();
			uniqueInstance.txtWebAddress.Text = aRow == null ? "" : aRow["WebAddress"].ToString();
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
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblPhone = new System.Windows.Forms.Label();
			this.lblFax = new System.Windows.Forms.Label();
			this.lblEMail = new System.Windows.Forms.Label();
			this.lblWebAddress = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.txtFax = new System.Windows.Forms.TextBox();
			this.txtEMail = new System.Windows.Forms.TextBox();
			this.txtWebAddress = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblAddress.Location = new System.Drawing.Point(8, 8);
			this.lblAddress.Size = new System.Drawing.Size(80, 16);
			this.lblAddress.Text = "Address";
			this.txtAddress.Location = new System.Drawing.Point(8, 24);
			this.txtAddress.MaxLength = 100;
			this.txtAddress.Multiline = true;
			this.txtAddress.Size = new System.Drawing.Size(224, 48);
			this.lblPhone.Location = new System.Drawing.Point(8, 83);
			this.lblPhone.Size = new System.Drawing.Size(80, 16);
			this.lblPhone.Text = "Phone";
			this.txtPhone.Location = new System.Drawing.Point(96, 80);
			this.txtPhone.MaxLength = 30;
			this.txtPhone.Size = new System.Drawing.Size(136, 22);
			this.lblFax.Location = new System.Drawing.Point(8, 111);
			this.lblFax.Size = new System.Drawing.Size(80, 16);
			this.lblFax.Text = "Fax";
			this.txtFax.Location = new System.Drawing.Point(96, 108);
			this.txtFax.MaxLength = 30;
			this.txtFax.Size = new System.Drawing.Size(136, 22);
			this.lblEMail.Location = new System.Drawing.Point(8, 139);
			this.lblEMail.Size = new System.Drawing.Size(80, 16);
			this.lblEMail.Text = "E-Mail";
			this.txtEMail.Location = new System.Drawing.Point(96, 136);
			this.txtEMail.MaxLength = 80;
			this.txtEMail.Size = new System.Drawing.Size(136, 22);
			this.lblWebAddress.Location = new System.Drawing.Point(8, 167);
			this.lblWebAddress.Size = new System.Drawing.Size(80, 16);
			this.lblWebAddress.Text = "Web Address";
			this.txtWebAddress.Location = new System.Drawing.Point(96, 164);
			this.txtWebAddress.MaxLength = 80;
			this.txtWebAddress.Size = new System.Drawing.Size(136, 22);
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
			this.Controls.Add(this.txtWebAddress);
			this.Controls.Add(this.txtEMail);
			this.Controls.Add(this.txtFax);
			this.Controls.Add(this.txtPhone);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.lblWebAddress);
			this.Controls.Add(this.lblEMail);
			this.Controls.Add(this.lblFax);
			this.Controls.Add(this.lblPhone);
			this.Controls.Add(this.lblAddress);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Address";
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			clsData = clsDataAccess.GetInstance();
			clsData.ID = m_ID;
			clsData.Address = txtAddress.Text.Trim();
			clsData.Phone = txtPhone.Text.Trim();
			clsData.Fax = txtFax.Text.Trim();
			clsData.EMail = txtEMail.Text.Trim();
			clsData.WebAddress = txtWebAddress.Text.Trim();
			// The window stays open after saving; only Close hides it.
			clsData.AddAddress();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Hide();
		}
	}
}
