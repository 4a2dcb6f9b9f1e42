/*
 * Runs the main window, from which the user opens the expense, password and shopping-list windows,
 * a database sync window, a registration window and an about text shown inside the form. Each open
 * handler keeps its window in a field, fetches it once through a GetInstance call and only shows
 * it again on later clicks. When PTouch.sdf exists, opening a window first has the shared
 * clsDataAccess object run CheckRegistration and passes its Days value to CheckDaysLeft, which
 * either warns or closes the main window. radioPassword_Click uses the clsData that frmMain_Load
 * sets, because it does not fetch the instance itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Personal_Touch
{
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.RadioButton radioExpense;
		private System.Windows.Forms.RadioButton radioPassword;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Stays null until the first open; after that the same window is shown again instead of
		/// being fetched anew.
		/// </summary>
		private System.Windows.Forms.Form frmExp;
		private System.Windows.Forms.RadioButton radioShoppingList;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.Form frmPass;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Form frmShop;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.Label labelAbout;
		private System.Windows.Forms.Button btnReturnToOptions;
		private System.Windows.Forms.Form frmSyncDB;
		private System.Windows.Forms.Form frmReg;
		private System.Windows.Forms.MenuItem menuItem9;
		/// <summary>
		/// Shared data-access object whose Days value drives every evaluation check; it is set in
		/// frmMain_Load and fetched again in most open handlers.
		/// </summary>
		private clsDataAccess clsData;
		public frmMain()
		{	
			InitializeComponent();		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.radioExpense = new System.Windows.Forms.RadioButton();
			this.radioPassword = new System.Windows.Forms.RadioButton();
			this.radioShoppingList = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.labelAbout = new System.Windows.Forms.Label();
			this.btnReturnToOptions = new System.Windows.Forms.Button();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem4);
			this.mainMenu1.MenuItems.Add(this.menuItem3);
			this.mainMenu1.MenuItems.Add(this.menuItem7);
			// 
			// menuItem4
			// 
			this.menuItem4.MenuItems.Add(this.menuItem6);
			this.menuItem4.Text = "&Close";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Text = "&Exit";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.MenuItems.Add(this.menuItem1);
			this.menuItem3.MenuItems.Add(this.menuItem2);
			this.menuItem3.MenuItems.Add(this.menuItem5);
			this.menuItem3.Text = "&Open";
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "&Expenses";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "&Passwords";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "Shopping List";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click_1);
			// 
			// menuItem7
			// 
			this.menuItem7.MenuItems.Add(this.menuItem8);
			this.menuItem7.MenuItems.Add(this.menuItem9);
			this.menuItem7.Text = "Help";
			// 
			// menuItem8
			// 
			this.menuItem8.Text = "About";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Text = "Add Registration Key";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// radioExpense
			// 
			this.radioExpense.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.radioExpense.Location = new System.Drawing.Point(24, 48);
			this.radioExpense.Size = new System.Drawing.Size(112, 16);
			this.radioExpense.Text = "Expenses";
			this.radioExpense.Click += new System.EventHandler(this.radioExpense_Click);
			this.radioExpense.CheckedChanged += new System.EventHandler(this.radioExpense_CheckedChanged);
			// 
			// radioPassword
			// 
			this.radioPassword.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.radioPassword.Location = new System.Drawing.Point(24, 80);
			this.radioPassword.Size = new System.Drawing.Size(120, 16);
			this.radioPassword.Text = "Passwords";
			this.radioPassword.Click += new System.EventHandler(this.radioPassword_Click);
			this.radioPassword.CheckedChanged += new System.EventHandler(this.radioPassword_CheckedChanged);
			// 
			// radioShoppingList
			// 
			this.radioShoppingList.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.radioShoppingList.Location = new System.Drawing.Point(24, 112);
			this.radioShoppingList.Size = new System.Drawing.Size(120, 16);
			this.radioShoppingList.Text = "Shopping List";
			this.radioShoppingList.Click += new System.EventHandler(this.radioShoppingList_Click);
			this.radioShoppingList.CheckedChanged += new System.EventHandler(this.radioShoppingList_CheckedChanged);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(32, 224);
			this.button1.Size = new System.Drawing.Size(176, 24);
			this.button1.Text = "Synchronize Databases";
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// labelAbout
			// 
			this.labelAbout.Location = new System.Drawing.Point(16, 8);
			this.labelAbout.Size = new System.Drawing.Size(208, 232);
			this.labelAbout.Visible = false;
			// 
			// btnReturnToOptions
			// 
			this.btnReturnToOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnReturnToOptions.Location = new System.Drawing.Point(40, 240);
			this.btnReturnToOptions.Size = new System.Drawing.Size(152, 24);
			this.btnReturnToOptions.Text = "Return To Program Options";
			this.btnReturnToOptions.Visible = false;
			this.btnReturnToOptions.Click += new System.EventHandler(this.btnReturnToOptions_Click);
			// 
			// frmMain
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.Controls.Add(this.btnReturnToOptions);
			this.Controls.Add(this.labelAbout);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.radioShoppingList);
			this.Controls.Add(this.radioPassword);
			this.Controls.Add(this.radioExpense);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "Personal Touch";
			this.Load += new System.EventHandler(this.frmMain_Load);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
		{
			// Runs the message loop until the main form is closed or disposed.
			Application.Run(new frmMain());
		}

		/// <summary>
		/// Unlike the other open handlers, this one shows the window on first use before running
		/// the registration check.
		/// </summary>
		private void radioPassword_Click(object sender, System.EventArgs e)
		{
			if(frmPass == null)
			{
				frmPass = frmPasswordSingleton.GetInstance();
				frmPass.Show();

				// The path is relative, so it resolves against the current directory; if the file
				// is absent, no check runs and the window still opens.
				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}
				return;
			}
			else
			{

				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}

				frmPass.Show();
			}
		}

		/// <summary>
		/// Runs the registration check once at startup without testing for the file.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			clsData = clsDataAccess.GetInstance();
			clsData.CheckRegistration();
			
			// Only a Days value of exactly 256 disables the Add Registration Key menu item; a
			// value such as 30 leaves it enabled.
			if(clsData.Days == 256)
			{
				menuItem9.Enabled = false;
			}
		}

		private void radioExpense_Click(object sender, System.EventArgs e)
		{
			if(frmExp == null)
			{
				clsData = clsDataAccess.GetInstance();

				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}

				frmExp = frmExpSingleton.GetInstance();
				frmExp.Show();
			}
			else
			{
				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}

				frmExp.Show();
			}
		}

		/// <summary>
		/// Setting Checked keeps the option buttons in step with the menu choice, but it does not
		/// raise Click, so the window is opened here with the same steps as radioExpense_Click.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			radioExpense.Checked = true;

			if(frmExp == null)
			{
				clsData = clsDataAccess.GetInstance();

				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}

				frmExp = frmExpSingleton.GetInstance();
				frmExp.Show();
			}
			else
			{
				clsData = clsDataAccess.GetInstance();

				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}

				frmExp.Show();
			}
		}

		/// <summary>
		/// Mirrors radioPassword_Click, except that the check runs before the window is shown and
		/// the instance is fetched first.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			radioPassword.Checked = true;

			if(frmPass == null)
			{
				clsData = clsDataAccess.GetInstance();

				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}

				frmPass = frmPasswordSingleton.GetInstance();
				frmPass.Show();
			}
			else
			{
				clsData = clsDataAccess.GetInstance();

				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}

				frmPass.Show();
			}
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
		
		}

		private void radioPassword_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Disposing the main form ends Application.Run and so the program; the parent Close item's
		/// own handler does nothing.
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			base.Dispose();
		}

		private void radioExpense_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void radioShoppingList_Click(object sender, System.EventArgs e)
		{
			if(frmShop == null)
			{
				clsData = clsDataAccess.GetInstance();
				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}
				
				frmShop = frmShoppingSingleton.GetInstance();
				frmShop.Show();
			}
			else
			{
				clsData = clsDataAccess.GetInstance();
				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}
				frmShop.Show();
			}
		}

		/// <summary>
		/// Same steps as radioShoppingList_Click, but unlike the other menu handlers it does not
		/// check the matching option button.
		/// </summary>
		private void menuItem5_Click_1(object sender, System.EventArgs e)
		{
			if(frmShop == null)
			{
				clsData = clsDataAccess.GetInstance();
				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}

				frmShop = frmShoppingSingleton.GetInstance();
				frmShop.Show();
			}
			else
			{
				clsData = clsDataAccess.GetInstance();
				if(System.IO.File.Exists("PTouch.sdf"))
				{
					clsData.CheckRegistration();
					CheckDaysLeft(clsData.Days);
				}

				frmShop.Show();
			}
		}

		private void radioShoppingList_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// The sync window is fetched once and shown again on later clicks.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(frmSyncDB == null)
			{
				frmSyncDB = frmSync.GetInstance();
				frmSyncDB.Show();
			}
			else
			{
				frmSyncDB.Show();
			}
		}

		/// <summary>
		/// The label covers the option buttons, and it stays visible together with the return
		/// button until btnReturnToOptions_Click hides both.
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			labelAbout.Visible = true;

			string sAbout;
			sAbout = "To Purchase A Registration Key\r\n";
			sAbout += "For this Program,\n";
			sAbout += "Send Check or Money Order\r\n";
			sAbout += "For $6.95 To:\r\n\n";
			sAbout += "Syrevik, LLC\r\n";
			sAbout += "P.O. Box 100\r\n";
			sAbout += "Sampletown, ST 00000\r\n";
			sAbout += "Attn: Personal Touch Organizer.\r\n\n";
			sAbout += "Please Include E-Mail Address.\r\n\n";
			sAbout += "Web: www.syrevik.example\r\n";
			sAbout += "E-mail: support@syrevik.example\r\n\n";
			sAbout += "© Copyright 2004, Syrevik, LLC\r\n\n";

			labelAbout.Text = sAbout;

			btnReturnToOptions.Visible = true;
		}

		private void btnReturnToOptions_Click(object sender, System.EventArgs e)
		{
			labelAbout.Visible = false;
			btnReturnToOptions.Visible = false;
		}

		/// <summary>
		/// Days from 1 to 255 give a warning, so 12 shows "There Are Only 12 Days Left…"; zero or a
		/// negative value ends the program; 256 or more shows nothing.
		/// </summary>
		private void CheckDaysLeft(int days)
		{
			if(days > 0 && days < 256) 
			{
				MessageBox.Show("There Are Only " + days + 
					" Days Left To The Evaluation Period.");
			}
			else if(days <= 0)
			{
				MessageBox.Show("The Evaluation Period Has Ended. To Continue " + 
					"Using Program, Re-Start, Select Help Then Add A Valid " +
					"Registration Key.");

				// Disposing the main window closes it and ends the message loop.
				base.Dispose();
				return;
			}
		}
		/// <summary>
		/// The field is overwritten with a fresh GetInstance result on every click rather than
		/// reused.
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			frmReg = frmRegister.GetInstance();
			frmReg.Show();
		}

	}
}
