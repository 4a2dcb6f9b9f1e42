/*
 * Brings the local database in line with the server from one reused window. Synchronize asks
 * clsReplicator to create its subscription, and Pull Expenses asks clsRDA to pull. Each button
 * makes a single call and shows no result itself. Close only hides the window, so GetInstance
 * hands back the same one later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Personal_Touch
{
	/// <summary>
	/// Synchronizes PTouch.sdf with the server: merge replication and the pull of the expenses.
	/// </summary>
	public class frmSync : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnSynchronize;
		private System.Windows.Forms.Button btnPull;
		private System.Windows.Forms.Button btnClose;
		private static frmSync uniqueInstance;

		private frmSync()
		{
			InitializeComponent();
		}

		public static frmSync GetInstance()
		{
			if (uniqueInstance == null)
			{
				uniqueInstance = new frmSync();
			}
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
			this.btnSynchronize = new System.Windows.Forms.Button();
			this.btnPull = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSynchronize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnSynchronize.Location = new System.Drawing.Point(32, 48);
			this.btnSynchronize.Size = new System.Drawing.Size(176, 24);
			this.btnSynchronize.Text = "Synchronize";
			this.btnSynchronize.Click += new System.EventHandler(this.btnSynchronize_Click);
			this.btnPull.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnPull.Location = new System.Drawing.Point(32, 96);
			this.btnPull.Size = new System.Drawing.Size(176, 24);
			this.btnPull.Text = "Pull Expenses";
			this.btnPull.Click += new System.EventHandler(this.btnPull_Click);
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnClose.Location = new System.Drawing.Point(172, 240);
			this.btnClose.Size = new System.Drawing.Size(56, 24);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.ControlBox = false;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnPull);
			this.Controls.Add(this.btnSynchronize);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Synchronize Databases";
		}
		#endregion

		private void btnSynchronize_Click(object sender, System.EventArgs e)
		{
			clsReplicator.GetInstance().CreateSubscription();
		}

		private void btnPull_Click(object sender, System.EventArgs e)
		{
			clsRDA.GetInstance().PullRDA();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Hide();
		}
	}
}
