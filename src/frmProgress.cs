using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Personal_Touch
{
	/// <summary>
	/// Summary description for frmProgress.
	/// </summary>
	public class frmProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProgress;

		public frmProgress()
		{
			//Required for Windows Form Designer support.
			InitializeComponent();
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
			this.lblProgress = new System.Windows.Forms.Label();
			// lblProgress
			this.lblProgress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblProgress.Location = new System.Drawing.Point(16, 16);
			this.lblProgress.Size = new System.Drawing.Size(208, 48);
			this.lblProgress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.ClientSize = new System.Drawing.Size(234, 73);
			this.ControlBox = false;
			this.Controls.Add(this.lblProgress);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Load += new System.EventHandler(this.frmProgress_Load);
		}
		#endregion

		/// <summary>
		/// With no control box and no buttons, the user can't close this form; the code that shows
		/// it must close it.
		/// </summary>
		private void frmProgress_Load(object sender, System.EventArgs e)
		{
			lblProgress.Text = "Creating Database\nFor First Time Use\nPlease Stand By . . .";
		}
	}
}
