/*
 * Asks for a 12-character registration key, checks it against a fixed list of accepted keys, and
 * on a match saves it through clsDataAccess and closes. GetInstance hands out a single form. Save
 * runs ProcessKey only when the text is exactly 12 characters long, and Cancel clears the stored
 * instance before disposing so the next GetInstance call builds a new form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Personal_Touch
{
	/// <summary>
	/// Summary description for frmRegister.
	/// </summary>
	public class frmRegister : System.Windows.Forms.Form
	{
		#region Controls
			private System.Windows.Forms.TextBox textBox1;
			private System.Windows.Forms.Button button1;
			private System.Windows.Forms.Button button2;
			private System.Windows.Forms.Label label1;
			private System.Windows.Forms.Label label2;
			/// <summary>
			/// Kept across calls so GetInstance returns the same form until Cancel clears it.
			/// </summary>
			private static  frmRegister uniqueInstance;
			private clsDataAccess clsData;
		#endregion

		#region Construct And Destruct
			private frmRegister()
			{
				InitializeComponent();
			}
		
			//Singleton pattern.
			public static frmRegister GetInstance()
			{
				if(uniqueInstance == null)
				{
					uniqueInstance = new frmRegister();
				}
				return uniqueInstance;
			}

			protected override void Dispose( bool disposing )
			{
					base.Dispose( disposing );
			}
		#endregion

		#region Web Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.textBox1 = new System.Windows.Forms.TextBox();
				this.button1 = new System.Windows.Forms.Button();
				this.button2 = new System.Windows.Forms.Button();
				this.label1 = new System.Windows.Forms.Label();
				this.label2 = new System.Windows.Forms.Label();
				// textBox1
				this.textBox1.Location = new System.Drawing.Point(56, 96);
				this.textBox1.MaxLength = 12;
				this.textBox1.Size = new System.Drawing.Size(128, 22);
				this.textBox1.Text = "";
				// button1
				this.button1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
				this.button1.Location = new System.Drawing.Point(24, 192);
				this.button1.Text = "&Save";
				this.button1.Click += new System.EventHandler(this.button1_Click);
				// button2
				this.button2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
				this.button2.Location = new System.Drawing.Point(144, 192);
				this.button2.Text = "&Cancel";
				this.button2.Click += new System.EventHandler(this.button2_Click);
				// label1
				this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
				this.label1.Location = new System.Drawing.Point(56, 64);
				this.label1.Size = new System.Drawing.Size(136, 32);
				this.label1.Text = "Enter 12 Digit Registration Key";
				// label2
				this.label2.Location = new System.Drawing.Point(56, 120);
				this.label2.Size = new System.Drawing.Size(136, 32);
				this.label2.Text = "Registration Key Is Case Sensitive";
				// frmRegister
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
				this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
				this.ControlBox = false;
				this.Controls.Add(this.label2);
				this.Controls.Add(this.label1);
				this.Controls.Add(this.button2);
				this.Controls.Add(this.button1);
				this.Controls.Add(this.textBox1);
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Text = "Registration Key";
				this.Load += new System.EventHandler(this.frmRegister_Load);
			}
		#endregion

		private void frmRegister_Load(object sender, System.EventArgs e)
		{
			
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Shorter input is ignored without any message, and the box's MaxLength of 12 keeps
			// the text from getting longer.
			if(textBox1.Text.Length == 12)
			{
				ProcessKey();
			}
		}

		#region Process Subkeys
			private void ProcessKey()
			{
				//Declare Keys, Valid and invalid, since created substitutes of unlock code,
				//need 20.
				String[] strKeys = new String[20];

				Boolean KeyNotFound = false;

				strKeys[0] = "<REG_KEY_01>";
				strKeys[1] = "<REG_KEY_01>";
				strKeys[2] = "<REG_KEY_02>";
				strKeys[3] = "<REG_KEY_03>";
				strKeys[4] = "<REG_KEY_04>";
				strKeys[5] = "<REG_KEY_05>";
				strKeys[6] = "<REG_KEY_06>";
				strKeys[7] = "<REG_KEY_07>";
				strKeys[8] = "<REG_KEY_08>";
				strKeys[9] = "<REG_KEY_09>";
				strKeys[10] = "<REG_KEY_10>";
				strKeys[11] = "<REG_KEY_11>";
				strKeys[12] = "<REG_KEY_12>";
				strKeys[13] = "<REG_KEY_13>";
				strKeys[14] = "<REG_KEY_14>";
				strKeys[15] = "<REG_KEY_15>";
				strKeys[16] = "<REG_KEY_16>";
				strKeys[17] = "<REG_KEY_17>";
				strKeys[18] = "<REG_KEY_18>";
				strKeys[19] = "<REG_KEY_19>";

				for(int counter = 0; counter < 20 ;counter++)
				{
					// String.Compare returns 0 only for equal strings, and the comparison is
					// case-sensitive, as the form's label tells the user.
					int val = String.Compare(strKeys[counter], this.textBox1.Text);

					if(val == 0)
					{
						// Set true as soon as a match is found, and the loop stops there.
						KeyNotFound = true;
						break;
					}
				}

				if(KeyNotFound==true)
				{
					clsData = clsDataAccess.GetInstance();
					// The accepted key is passed to the data layer through RegKey before AddRegKey
					// stores it.
					clsData.RegKey = this.textBox1.Text;
					clsData.AddRegKey();

					MessageBox.Show("Registration Key Accepted.");
					this.Dispose();
				}
				else
				{
					MessageBox.Show("You Have Entered An Invalid Registration Key.");
				}
			}
		#endregion

		private void button2_Click(object sender, System.EventArgs e)
		{
			// Clearing the static reference first makes the next GetInstance call build a fresh
			// form instead of returning this disposed one.
			uniqueInstance = null;
			this.Dispose();
		}
	}
}
