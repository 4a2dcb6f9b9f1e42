using System;
using System.Data;

using System.Windows;
using System.Windows.Forms;

using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.IO;
using System.Collections;

namespace Personal_Touch
{
	/// <summary>
	/// Shared data access for the PTouch.sdf database. The properties are a staging area: a form
	/// sets them, then calls SaveData or a Load, Delete or Add method. The Add and Edit methods
	/// reset the fields afterwards so the next record starts empty.
	/// </summary>
	public class clsDataAccess
	{

		#region PRIVATE_VARS
		private string m_Section;
		private string m_Option;
		private string m_Schedule;
		private int m_Days;
		/// <summary>
		/// Every caller gets this one instance, so the staging fields carry state from one form to
		/// the next.
		/// </summary>
		private static clsDataAccess uniqueInstance = null;
		private string m_Provider;
		private string m_Description;
		private string m_AccountNo;
		private string m_UserID;
		private string m_Logon;
		private string m_Password;
		private string m_Pin;
		private string m_OperationType;
		private string m_ItemType;
		private int m_RowVal;
		private string m_ItemAvailable;
		private int m_intRowMax = 0;
		private int m_intRowCurrent = 0;
		private string m_Debt;
		private string m_Note;
		private string m_FinanceType;
		private string m_ScheduleType;
		private string m_AmountDue;
		private string m_Balance;
		private string m_DueDate1;
		private string m_DueDate2;
		private double m_PercentRate;
		private string m_CycleDate;
		private double m_AnnualFee;
		private string m_FeeDate;
		private double m_OtherFee;
		private string m_Address;
		private string m_Phone;
		private string m_Fax;
		private string m_EMail;
		private string m_WebAddress;
		private int m_ID;
		private string m_RegKey;
		#endregion PRIVATE_VARS

		private clsDataAccess()
		{
			// This constructor must remain private
		}

		//Gets instance of object
		public static clsDataAccess GetInstance()
		{
			//If current instance is null create a new one
			if (uniqueInstance == null)
			{
				uniqueInstance = new clsDataAccess();
			}
			//return the current instance
			return uniqueInstance;
		}

		#region DataAccess CLASS PROPERTIES
		/// <summary>
		/// Staging fields for the password insert and update. AddPassword, EditPassword and
		/// DeletePassword reset them to null and ID to 0.
		/// </summary>
		public string Provider
		{
			get	{return m_Provider;	}
			set	{m_Provider = value;}
		}

		public string Description
		{
			get	{return m_Description;	}
			set	{m_Description = value;}
		}

		public string AccountNo
		{
			get	{return m_AccountNo;	}
			set	{m_AccountNo = value;}
		}

		public string UserID
		{
			get	{return m_UserID;	}
			set	{m_UserID = value;}
		}

		public string Logon
		{
			get	{return m_Logon;	}
			set	{m_Logon = value;}
		}

		public string Password
		{
			get	{return m_Password;	}
			set	{m_Password = value;}
		}

		public string Pin
		{
			get	{return m_Pin;	}
			set	{m_Pin = value;}
		}

		public int ID
		{
			get	{return m_ID;	}
			set	{m_ID = value;}
		}

		public string Operation
		{
			get	{return m_OperationType;	}
			set	{m_OperationType = value;}
		}

		public string ItemType
		{
			get	{return m_ItemType;	}
			set	{m_ItemType = value;}
		}

		public int RowVal
		{
			get	{return m_RowVal;	}
			set	{m_RowVal = value;}
		}

		public string ItemAvailable
		{
			get	{return m_ItemAvailable;	}
			set	{m_ItemAvailable = value;}
		}

		/// <summary>
		/// Staging fields for AddExpense and EditExpense, which reset them to null and ID to 0
		/// afterwards.
		/// </summary>
		public string Debt
		{
			set	{m_Debt = value;}
			get	{return m_Debt;}
		}

		public string Note
		{
			set	{m_Note = value;}
			get	{return m_Note;}
		}

		public string FinanceType
		{
			set	{m_FinanceType = value;}
			get	{return m_FinanceType;}
		}

		public string ScheduleType
		{
			set	{m_ScheduleType = value;}
			get	{return m_ScheduleType;}
		}

		public string Balance
		{
			set	{m_Balance = value;}
			get	{return m_Balance;}
		}

		public string AmountDue
		{
			set	{m_AmountDue = value;}
			get	{return m_AmountDue;}
		}

		public string DueDate1
		{
			set	{m_DueDate1 = value;}
			get	{return m_DueDate1;}
		}

		public string DueDate2
		{
			set	{m_DueDate2 = value;}
			get	{return m_DueDate2;}
		}

		public double PercentRate
		{
			set	{m_PercentRate = value;}
			get	{return m_PercentRate;}
		}

		public string CycleDate
		{
			set	{m_CycleDate = value;}
			get	{return m_CycleDate;}
		}

		public double AnnualFee
		{
			set	{m_AnnualFee = value;}
			get	{return m_AnnualFee;}
		}

		public string FeeDate
		{
			set	{m_FeeDate = value;}
			get	{return m_FeeDate;}
		}

		public double OtherFee
		{
			set	{m_OtherFee = value;}
			get	{return m_OtherFee;}
		}

		//This value can only be set in SetDefaults
		public string Section
		{
			get	{return m_Section;}
		}

		//This value can only be set in SetDefaults
		public string Option
		{
			get {return m_Option;}
		}

		/// <summary>
		/// Set only by CheckRegistration.
		/// </summary>
		public int Days
		{
			get	{return m_Days;}
		}

		//This value can only be set in SetDefaults
		public string Schedule
		{
			get	{return m_Schedule;}
		}

		/// <summary>
		/// Write-only. AddAddress reads these fields and then resets them to empty strings.
		/// </summary>
		public string Address
		{
			set	{m_Address = value;}
		}

		public string Phone
		{
			set	{m_Phone = value;}
		}

		public string Fax
		{
			set	{m_Fax = value;}
		}

		public string EMail
		{
			set	{m_EMail = value;}
		}

		public string WebAddress
		{
			set	{m_WebAddress = value;}
		}

		/// <summary>
		/// Read by AddRegKey, which resets it to an empty string.
		/// </summary>
		public string RegKey
		{
			set	{m_RegKey = value;}
		}
		#endregion DataAccess PROPERTIES

		#region APPLICATION START UP  
		//call this only when application first fires up
		public void CreateDB()
		{
			SqlCeConnection objConn = null;

			//The database will not exist when the application first fires up.
			if(File.Exists("PTouch.sdf") == false)
			{
				// The form is shown and refreshed now because the table creation below blocks the
				// UI thread. Without Refresh it may not paint until the work ends.
				frmProgress frmCreateDB = new frmProgress();
				frmCreateDB.Show();
				frmCreateDB.Refresh();

				//Provider string to create a new database
				SqlCeEngine engine = new SqlCeEngine("Data Source = \\PTouch.sdf");
				
				//Always create the database before making the connection or bad things will happen.
				engine.CreateDatabase();


				objConn = new SqlCeConnection("Data Source = PTouch.sdf");
				objConn.Open();
  
				SqlCeCommand cmd = objConn.CreateCommand();					
				
				// REGISTER TABLE
				cmd.CommandText = "CREATE TABLE tblRegister (RegKey nvarchar(12), EvalEnd nvarchar(10))";
				cmd.ExecuteNonQuery();
				
				cmd.CommandText = "CREATE TABLE tblExpense (ID INT, Debt nvarchar(50), Note NText, FinanceType NText, ScheduleType NText, rowguid UniqueIdentifier)";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblBalance (ID INT, Balance NText, AmountDue NText)";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblDates (ID INT, DueDate1 NText, DueDate2 NText)";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblFinCharge (ID INT, PercentRate NUMERIC, CycleDate NText, AnnualFee NText, FeeDate NText, OtherFee NText)";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblAddress (ID INT, Address NTEXT, Phone NText, Fax NText,  EMail NText, WebAddress NText)";
				cmd.ExecuteNonQuery();
				
				cmd.CommandText = "CREATE TABLE tblPassword (ID INT, Provider nvarchar(75), Descr nvarchar(75), Logon NText, Password NText, UserID NText, Pin NText, Account NText)";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblDefault (Sections NText, Options NText, Schedule NText)";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblCategory (CategoryID INT, CategoryName nvarchar(50))";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblMerchandise (MerchName nvarchar(30), FoodGroup nvarchar(30), CategoryID INT)";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblSize (Size nvarchar(8))";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblSizeDescr (AmountName nvarchar(7))";
				cmd.ExecuteNonQuery();
				
				cmd.CommandText = "CREATE TABLE tblShopList (ID INT, Size nvarchar(5), SizeDescr nvarchar(8), FoodGroup nvarchar(30), MerchName nvarchar(30), MerchDescr nvarchar(40), Purchased INT, CategoryID INT)";
				cmd.ExecuteNonQuery();

				cmd.CommandText = "CREATE TABLE tblShopDefault (CategoryName nvarchar(50), FoodGroup nvarchar(30), MerchName nvarchar(30))";
				cmd.ExecuteNonQuery();
				
				// HOLDS UNIQUE ID NUMBER FOR TABLES
				cmd.CommandText = "CREATE TABLE tblID (ID INT)";
				cmd.ExecuteNonQuery();

				// tblID starts with a single row holding 0.
				cmd.CommandText = "Insert Into tblID (ID) Values(?)";
				// Populate the command object with parameters.
				cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.Int));

				// Prepare the execution plan.
				cmd.Prepare();
			
				// Execute the update statement.
				//ID
				cmd.Parameters["p1"].Value = 0;

				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();

				objConn.Close();

				cmd.Dispose();

				// GenerateDefaultValues opens its own connections, so it runs after the creation
				// connection is closed.
				GenerateDefaultValues();
				frmCreateDB.Dispose();	
			}
		}

		#endregion APPLICATION START UP
		

		#region DataAccess CLASS SUBROUTINES - CONTROLS SAVE AND EDIT OPERATIONS

		//Use this routine to cancel untouched save and edit operations. 
		//ex. User clicks SAVE and then clicks back button without altering the data.
		public void CancelOperation()
		{
			m_OperationType = null;
			m_ItemType = null;
		}

		//Saves new password and expense records.
		public void SaveData(string ItemType, string OperationType)
		{
			m_ItemType = ItemType;
			m_OperationType = OperationType;
			RecordOperation();
		}

		//Logic check to determine type of OperationType
		private void RecordOperation()
		{
			// Only the Add and Edit cases for Password and Expense do any work. Deletes go through
			// DeletePassword and DeleteExpense directly, and unknown strings are ignored.
			switch(m_ItemType)
			{
				case "Password":
					switch(m_OperationType)
					{
						case "Add":
							AddPassword();
							break;

						case "Edit":
							EditPassword();
							break;

						case"Delete":
							break;
					}
					break;

				case"Expense":
					switch(m_OperationType)
					{
						case "Add":
							AddExpense();
							break;
						case "Edit":
							EditExpense();
							break;

						case "Delete":
							break;
					}
					break;

				case"Shopping":
					switch(m_OperationType)
					{
						case"Add":
							break;
						case "Edit":
							break;
						case "Delete":
							break;
					}
					break;
			}
		}
		#endregion DataAccess CLASS SUBROUTINES - CONTROLS SAVE AND EDIT OPERATIONS


		#region DataAccess CLASS SUBROUTINES - LOAD
		public int GetMaxID()
		{
			int intRow = 0;

			try
			{
				SqlCeConnection SQLConnection = null;	
				SQLConnection = new SqlCeConnection("Data Source = PTouch.sdf");
				SQLConnection.Open();

				SqlCeCommand cmd = SQLConnection.CreateCommand();

				cmd.CommandText = "Select ID from tblID";

				SqlCeDataReader drReader = cmd.ExecuteReader();

				ArrayList aList = new ArrayList();
				while(drReader.Read())
				{
					aList.Add(drReader.GetInt32(0));
				}
				SQLConnection.Close();
				cmd.Dispose();

				aList.Sort();
				int count = aList.Count;
				intRow = aList.IndexOf(count-1);
			}
			catch(Exception)
			{
				intRow = 1;
			}
			return(intRow);
		}

		//Loads main window based on a global a string value,
		//itemType so the correct datagrid can be loaded.
		public DataSet BuildWindow()
		{
			// m_ItemType stays set after SaveData and is nulled by CancelOperation. A null type
			// falls to the default branch and loads passwords.
			switch(m_ItemType)
			{
				case "Password":
					return LoadPassword();

				case "Expense":
					return LoadExpense();

				case "Shopping":
					return LoadPassword();

				default:
					//Just return the passwords
					return LoadPassword();
			}
		}

		//Loads main window based on a global a string value,
		//itemType so the correct datagrid can be loaded.
		//Handles the Expenses by filtering data for every other option.
		public DataSet BuildWindow(string FinanceType, string ScheduleType)
		{
			switch(m_ItemType)
			{
				case "Password":
					return LoadPassword();

				case "Expense":
					return LoadExpense(FinanceType, ScheduleType);

				case "Shopping":
					return LoadPassword();

				default:
					//Just return the passwords
					return LoadPassword();
			}
		}
		//utility
		//Loads the Password Datagrid.
		private DataSet LoadPassword()
		{
			SqlCeConnection objConn = null;
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();

			SqlCeCommand objCmd = objConn.CreateCommand();
			objCmd.CommandText = "Select ID, Provider, Descr, Logon, Password, UserID, Pin, Account from tblPassword Order By Provider ASC";
			
			SqlCeDataAdapter Adapter = new SqlCeDataAdapter();
			DataSet dataset = new DataSet();

			Adapter.SelectCommand = objCmd;
			Adapter.Fill(dataset,"Password");
			objConn.Close();
			objCmd.Dispose();

			return dataset;
		}

		//utility
		//Adds the current ID value to tblID.
		//To reference the ID field, tblID should always contain rows equal number of rows in already existing tables.
		public void AddID()
		{		
			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();
	  
			SqlCeCommand cmd = objConn.CreateCommand();
					
			cmd.CommandText = "Insert Into tblID (ID) Values(?)";
			// Populate the command object with parameters.
			cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.Int));

			// Prepare the execution plan.
			cmd.Prepare();
				
			// Execute the update statement.
			//ID
			cmd.Parameters["p1"].Value = m_ID;

			cmd.ExecuteNonQuery();
			cmd.Parameters.Clear();

			objConn.Close();
			cmd.Dispose();
		}

		//utility
		//Searches through a datatable for a keyword or string in the Provider column and stores the ID of the match found
		public void SeekItem(DataTable dtTable, string strFind)
		{
			// Doubling single quotes keeps the search text inside the filter's string literal, and
			// the trailing % makes it a prefix match. For example, Al's becomes Provider Like
			// 'Al''s%'.
			strFind = "Provider Like '" + strFind.Replace("'", "''") + "%'";

			DataRow[] drMatch = dtTable.Select(strFind);

			m_intRowMax = drMatch.Length;

			//Records found
			if(m_intRowMax > 0)
			{
				// Only the first match's ID is kept. With no match, m_intRowMax becomes 0, but
				// m_ItemAvailable and m_RowVal keep their earlier values.
				m_intRowCurrent = Convert.ToInt32(drMatch[0]["ID"]);
				m_ItemAvailable = "Yes";
				m_RowVal = m_intRowCurrent;
			}
		} 

		//utility
		//Loads the Expenses Datagrid.  
		//Uses JOIN to combine related tables
		private DataSet LoadExpense()
		{
			SqlCeConnection objConn = null;
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();

			SqlCeCommand objCmd = objConn.CreateCommand();
			// Like 'Payment' has no wildcard, so it picks rows whose FinanceType is exactly that
			// text.
			objCmd.CommandText = "SELECT E.ID, E.Debt, B.AmountDue As Amt_Due, E.Note, B.Balance, D.DueDate1, D.DueDate2, E.FinanceType, E.ScheduleType FROM tblExpense E LEFT OUTER JOIN tblDates D ON E.ID = D.ID LEFT OUTER JOIN tblBalance B ON E.ID = B.ID Where E.FinanceType Like 'Payment' ORDER BY E.Debt";
	
			SqlCeDataAdapter Adapter = new SqlCeDataAdapter();
			DataSet dataset = new DataSet();

			Adapter.SelectCommand = objCmd;
			Adapter.Fill(dataset,"Expense");
			objConn.Close();
			objCmd.Dispose();

			return dataset;
		}

		//utility
		//Loads data for FinanceType and ScheduleType
		private DataSet LoadExpense(string FinanceType, string ScheduleType)
		{
			SqlCeConnection objConn = null;
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();

			SqlCeCommand objCmd = objConn.CreateCommand();

			//These specify specific situations where filtering is necessary.
			if(FinanceType == "Payment" && ScheduleType != "" &&  ScheduleType != "All")
			{
				// A null ScheduleType also lands here and binds an empty string. Like without
				// wildcards then matches only rows with that exact schedule text.
				objCmd.CommandText = "SELECT E.ID, E.Debt, B.AmountDue As Amt_Due, E.Note, B.Balance, D.DueDate1, D.DueDate2, E.FinanceType, E.ScheduleType FROM tblExpense E LEFT OUTER JOIN tblDates D ON E.ID = D.ID LEFT OUTER JOIN tblBalance B ON E.ID = B.ID Where E.FinanceType Like ? And E.ScheduleType Like ? ORDER BY E.Debt";
				objCmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NText));
				objCmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NText));
				objCmd.Parameters["p1"].Value = FinanceType;
				objCmd.Parameters["p2"].Value = ScheduleType ?? "";
			}
			else if(FinanceType == "Payment" && ScheduleType == "" || FinanceType == "Payment" && ScheduleType == "All")
			{
				// The condition reads as (Payment and "") or (Payment and "All"), because && binds
				// tighter than ||. Both cases show every Payment row regardless of schedule.
				objCmd.CommandText = "SELECT E.ID, E.Debt, B.AmountDue As Amt_Due, E.Note, B.Balance, D.DueDate1, D.DueDate2, E.FinanceType, E.ScheduleType FROM tblExpense E LEFT OUTER JOIN tblDates D ON E.ID = D.ID LEFT OUTER JOIN tblBalance B ON E.ID = B.ID Where E.FinanceType Like ? ORDER BY E.Debt";
				objCmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NText));
				objCmd.Parameters["p1"].Value = FinanceType;
			}
			else
			{
				// Every other finance type gets the columns as Amt_Paid and Paid_To instead of
				// Amt_Due and Note. Grids bound to this set see different column names depending
				// on the branch.
				objCmd.CommandText = "SELECT E.ID, E.Debt, B.AmountDue As Amt_Paid, E.Note As Paid_To, B.Balance, D.DueDate1, D.DueDate2, E.FinanceType, E.ScheduleType FROM tblExpense E LEFT OUTER JOIN tblDates D ON E.ID = D.ID LEFT OUTER JOIN tblBalance B ON E.ID = B.ID Where E.FinanceType Like ? ORDER BY E.Debt";
				objCmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NText));
				objCmd.Parameters["p1"].Value = FinanceType;
			}
			SqlCeDataAdapter Adapter = new SqlCeDataAdapter();
			DataSet dataset = new DataSet();

			Adapter.SelectCommand = objCmd;
			Adapter.Fill(dataset,"Expense");
			objConn.Close();
			objCmd.Dispose();

			return dataset;
		}

		#endregion DataAccess CLASS SUBROUTINES - LOAD

		//utility
		//Adds data to password table after the user has selected Save in the frmNew window.
		private void AddPassword()
		{
			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();
	  
			SqlCeCommand cmd = objConn.CreateCommand();
					
			// The ? placeholders bind by position, so parameters must be added in column order.
			// The names p1 to p8 only serve the lookups below.
			cmd.CommandText = "INSERT INTO tblPassword (ID, Provider, Descr, Logon, Password, UserID, Pin, Account) Values(?,?,?,?,?,?,?,?)";
				// Populate the command object with parameters.
				cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.Int));
				cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NVarChar));
				cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.NVarChar));
				cmd.Parameters.Add(new SqlCeParameter("p4", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p5", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p6", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p7", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p8", System.Data.SqlDbType.NText));
				
				//if data > than values below, data is truncated.
				cmd.Parameters["p2"].Size = 75;
				// 75 matches the nvarchar(75) width of the Provider and Descr columns.
				cmd.Parameters["p3"].Size = 75;
				cmd.Parameters["p4"].Size = 50;
				cmd.Parameters["p5"].Size = 50;
				cmd.Parameters["p6"].Size = 50;
				cmd.Parameters["p7"].Size = 50;
				cmd.Parameters["p8"].Size = 20;

				// Prepare the execution plan.
				cmd.Prepare();
				
				// Execute the update statement.
				//ID
				cmd.Parameters["p1"].Value = m_ID;
				//Provider
				cmd.Parameters["p2"].Value = m_Provider;
				//Description
				cmd.Parameters["p3"].Value = m_Description;
				//Logon
				cmd.Parameters["p4"].Value = m_Logon;
				//Password
				cmd.Parameters["p5"].Value = m_Password;
				//UserID
				cmd.Parameters["p6"].Value = m_UserID;
				//Pin
				cmd.Parameters["p7"].Value = m_Pin;
				//AccountNo
				cmd.Parameters["p8"].Value = m_AccountNo;

				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
				cmd.Dispose();
				// After this, AddID records m_ID in tblID. AddID reads the field, so the reset
				// below must stay after that call.
				objConn.Close();

				//Update te ID value.
				AddID();

				//Clear all memory
				m_ID = 0;
				m_Provider = null;
				m_Description = null;
				m_AccountNo = null;
				m_UserID = null;
				m_Logon = null;
				m_Password = null;
				m_Pin = null;
			
		}

		//utility
		//Updates data to password table after the user has selected Save in the frmNew window.
		private void EditPassword()
		{
			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();
	  
			SqlCeCommand cmd = objConn.CreateCommand();

			// m_ID must hold the row's ID before SaveData is called with Password and Edit. m_ID
			// is an int, so the concatenated WHERE text is only a number.
			cmd.CommandText = 
				"UPDATE tblPassword " +				
				" SET Provider = ?," + 
				" Descr = ?," +	
				" Account = ?," +
				" UserID = ?," + 
				" Logon = ?," +
				" Password = ?," +
				" Pin = ?" + 
				" WHERE ID = " + m_ID +"";

			// Parameter order follows the SET list, not the table. So p3 carries AccountNo for
			// Account, p4 carries UserID and p5 carries Logon.
			cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p4", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p5", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p6", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p7", System.Data.SqlDbType.NText));

			cmd.Parameters["p1"].Value = m_Provider ?? "";
			cmd.Parameters["p2"].Value = m_Description ?? "";
			cmd.Parameters["p3"].Value = m_AccountNo ?? "";
			cmd.Parameters["p4"].Value = m_UserID ?? "";
			cmd.Parameters["p5"].Value = m_Logon ?? "";
			cmd.Parameters["p6"].Value = m_Password ?? "";
			cmd.Parameters["p7"].Value = m_Pin ?? "";

			cmd.ExecuteNonQuery();

			cmd.Dispose();
			objConn.Close();

			//clears all memory
			m_ID = 0;
			m_Provider = null;
			m_Description = null;
			m_AccountNo = null;
			m_UserID = null;
			m_Logon = null;
			m_Password = null;
			m_Pin = null;
		}

		//utility
		public void DeletePassword(int ID)
		{
			m_ID = ID;

			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();
	  
			SqlCeCommand cmd = objConn.CreateCommand();
			cmd.CommandText = "DELETE tblPassword WHERE ID = " + m_ID +"";
			
			cmd.ExecuteNonQuery();
			
			cmd.Dispose();
			objConn.Close();

			//Clears all memory
			m_ID = 0;
			m_Provider = null;
			m_Description = null;
			m_AccountNo = null;
			m_UserID = null;
			m_Logon = null;
			m_Password = null;
			m_Pin = null;
		}

		//utility
		//Adds data to the expense tables after the user has selected Save in the frmNew window.
		private void AddExpense()
		{
			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();
	  
			SqlCeCommand cmd = objConn.CreateCommand();
					
			// Writes one row each to tblExpense, tblBalance and tblDates under the same m_ID.
			// LoadExpense left-joins them on ID, and DeleteExpense removes them by it.
			cmd.CommandText = "INSERT INTO tblExpense (ID, Debt, Note, FinanceType, ScheduleType) Values(?,?,?,?,?)";
				// Populate the command object with parameters.
				cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.Int));
				cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NVarChar));
				cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p4", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p5", System.Data.SqlDbType.NText));
				
				//if data > than values below, data is truncated.
				cmd.Parameters["p2"].Size = 50;
				cmd.Parameters["p3"].Size = 50;
				cmd.Parameters["p4"].Size = 20;
				cmd.Parameters["p5"].Size = 20;

				// Prepare the execution plan.
				cmd.Prepare();
				
				// Execute the update statement.
				//ID
				cmd.Parameters["p1"].Value = m_ID;
				//Debt
				cmd.Parameters["p2"].Value = m_Debt;
				//Note
				cmd.Parameters["p3"].Value = m_Note;
				//PaymentType
				cmd.Parameters["p4"].Value = m_FinanceType;
				//Statement Cycle
				cmd.Parameters["p5"].Value = m_ScheduleType;

				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
				cmd.Dispose();

				//blank out old values
				cmd = objConn.CreateCommand();

				cmd.CommandText = "INSERT INTO tblBalance (ID, Balance, AmountDue) Values(?,?,?)";
				// Populate the command object with parameters.
				cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.Int));
				cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.NText));

				//if data > than values below, data is truncated.
				cmd.Parameters["p2"].Size = 12;
				cmd.Parameters["p3"].Size = 12;

				// Prepare the execution plan.
				cmd.Prepare();

				// Execute the update statement.
				//ID
				cmd.Parameters["p1"].Value = m_ID;
				//Balance
				cmd.Parameters["p2"].Value = m_Balance;
				//AmountDue
				cmd.Parameters["p3"].Value = m_AmountDue;

				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
				cmd.Dispose();

				//blank out old values
				cmd = objConn.CreateCommand();

				cmd.CommandText = "INSERT INTO tblDates (ID, DueDate1, DueDate2) Values(?,?,?)";
				// Populate the command object with parameters.
				cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.Int));
				cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.NText));

				//if data > than values below, data is truncated.
				cmd.Parameters["p2"].Size = 20;
				cmd.Parameters["p3"].Size = 20;

				// Prepare the execution plan.
				cmd.Prepare();

				// Execute the update statement.
				//ID
				cmd.Parameters["p1"].Value = m_ID;

				// An empty or null due date is stored as a single space.
				if(m_DueDate1 != "" && m_DueDate1 != null)
				{
					//DueDate1
					cmd.Parameters["p2"].Value = m_DueDate1;
				}
				else
				{
					cmd.Parameters["p2"].Value = " ";
				}

				if(m_DueDate2 != "" && m_DueDate2 != null)
				{
					//DueDate2
					cmd.Parameters["p3"].Value = m_DueDate2;
				}
				else
				{
					cmd.Parameters["p3"].Value = " ";
				}

				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
				cmd.Dispose();

				// AddID below reads m_ID, so the fields must be reset only after that call.
				objConn.Close();

				//Update the ID value.
				AddID();

				//Clear all memory
				m_ID = 0;
				m_Debt = null;
				m_Note = null;
				m_FinanceType = null;
				m_ScheduleType = null;
				m_Balance = null;
				m_AmountDue = null;
				m_DueDate1 = null;
				m_DueDate2 = null;
		}

		//utility
		//Updates data in the expense tables after the user has selected Save in the frmNew window.
		private void EditExpense()
		{
			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();
	  
			// Each UPDATE changes only rows that already exist. It relies on AddExpense having
			// created the tblExpense, tblBalance and tblDates rows under this ID.
			SqlCeCommand cmd = objConn.CreateCommand();
					
			//ID is always a value so no changes needed.
			//Update tblExpenses
			cmd.CommandText = "UPDATE tblExpense " + 
				" SET Debt = ?," +
				" Note = ?," +
				" FinanceType = ?," +
				" ScheduleType = ?" +
				" WHERE ID = " + m_ID + "";
			cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p4", System.Data.SqlDbType.NText));
			cmd.Parameters["p1"].Value = m_Debt ?? "";
			cmd.Parameters["p2"].Value = m_Note ?? "";
			cmd.Parameters["p3"].Value = m_FinanceType ?? "";
			cmd.Parameters["p4"].Value = m_ScheduleType ?? "";
				cmd.ExecuteNonQuery();
			// The same command is reused for the next UPDATE, so its parameters are cleared before
			// new ones are added.
			cmd.Parameters.Clear();
				
			//Update tblBalance
			cmd.CommandText = "UPDATE tblBalance " + 
				" SET Balance = ?," +
				" AmountDue = ?" +
				" WHERE ID = " + m_ID + "";
			cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NText));
			cmd.Parameters["p1"].Value = m_Balance ?? "";
			cmd.Parameters["p2"].Value = m_AmountDue ?? "";
			cmd.ExecuteNonQuery();
			cmd.Parameters.Clear();
				
			//Update tblDates
			cmd.CommandText = "UPDATE tblDates " + 
				" SET DueDate1 = ?," +
				" DueDate2 = ?" +
				" WHERE ID = " + m_ID + "";
			cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NText));
			cmd.Parameters["p1"].Value = m_DueDate1 ?? "";
			cmd.Parameters["p2"].Value = m_DueDate2 ?? "";
			cmd.ExecuteNonQuery();
			cmd.Parameters.Clear();

			cmd.Dispose();
			objConn.Close();

			//Clear memory
			m_ID = 0;
			m_Debt = null;
			m_Note = null;
			m_FinanceType = null;
			m_ScheduleType = null;
			m_Balance = null;
			m_AmountDue = null;
			m_DueDate1 = null;
			m_DueDate2 = null;
		}

		#region SUBROUTINES FOR DEFAULTS

		//utility
		//Sets the default values from frmDefaults.
		public void SetDefaults(string Section, string Option, string Schedule)
		{
			//Pass in the values.
			m_Section = Section;
			m_Option = Option;
			m_Schedule = Schedule;

			//Check database table to see if that already exists.
			bool ExistingDefaults = CheckExistingDefaults(Section);
			// SaveDefault and UpdateDefaults read m_Section, m_Option and m_Schedule rather than
			// parameters, so the fields are assigned before this branch.
			if(ExistingDefaults == false)
			{
				//If the values don't exist in the database then we want to save the new
				//values.
				SaveDefault();
			}
			else
			{
				//If existing values are found already then we want to update those values
				//instead of saving new ones.
				UpdateDefaults();
			}
		}

		//utility
		private bool CheckExistingDefaults(string Section)
		{
			bool found = false;

			SqlCeConnection objConn = null;
			
			try
			{
				objConn = new SqlCeConnection("Data Source = PTouch.sdf");
				objConn.Open();

				SqlCeCommand cmd = objConn.CreateCommand();
					
				cmd.CommandText = "Select * from tblDefault";

				SqlCeDataReader drResult = cmd.ExecuteReader();
				
				//Initialize variable
				string InDB = "";

				while(drResult.Read())
				{
					// Column 0 is Sections, per the column order in CreateDB. The == comparison is
					// exact and case-sensitive.
					InDB = drResult.GetString(0);
					if(InDB == Section)
					{
						found = true;
						break;
					}
				}

				objConn.Close();

				cmd.Dispose();
				drResult.Dispose();

				if(found)
					return true;
				else
					return false;
			}
			catch(Exception ex)
			{
				HouseholdInventory.clsErrors clsError = new HouseholdInventory.clsErrors();
				clsError.ErrorTrace(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
				clsError = null;

				//Unknown: update rather than add a second row for the section.
				return true;
			}
			finally
			{
				objConn.Close();
			}
		}

		//utility
		private void SaveDefault()
		{
			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();
	  
			SqlCeCommand cmd = objConn.CreateCommand();
					
			cmd.CommandText = "INSERT INTO tblDefault (Sections, Options, Schedule) Values(?,?,?)";
			// Populate the command object with parameters.
			cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NText));
			cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.NText));
			
			//if data > than values below, data is truncated.
			cmd.Parameters["p1"].Size = 20;
			cmd.Parameters["p2"].Size = 20;
			cmd.Parameters["p3"].Size = 20;

			// Prepare the execution plan.
			cmd.Prepare();
				
			// Execute the update statement.
			//Section
			cmd.Parameters["p1"].Value = m_Section;
			//Option
			cmd.Parameters["p2"].Value = m_Option;
			//Schedule
			cmd.Parameters["p3"].Value = m_Schedule;

			cmd.ExecuteNonQuery();
			cmd.Parameters.Clear();
			cmd.Dispose();

			objConn.Close();
		}

		//utility
		private void UpdateDefaults()
		{
			SqlCeConnection objConn = null;
			
			try
			{
				objConn = new SqlCeConnection("Data Source = PTouch.sdf");
				objConn.Open();

				SqlCeCommand cmd = objConn.CreateCommand();

				cmd.CommandText = 
					"UPDATE tblDefault" +				
					" SET Sections = ?," + 
					" Options = ?," +	
					" Schedule = ?" + 
					" WHERE Sections Like ?";

				cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.NText));
				cmd.Parameters.Add(new SqlCeParameter("p4", System.Data.SqlDbType.NText));
				cmd.Parameters["p1"].Value = m_Section ?? "";
				cmd.Parameters["p2"].Value = m_Option ?? "";
				cmd.Parameters["p3"].Value = m_Schedule ?? "";
				// Sections is matched with Like and no wildcard. It finds the exact name unless
				// the section name itself contains % or _.
				cmd.Parameters["p4"].Value = m_Section ?? "";

				cmd.ExecuteNonQuery();

				cmd.Dispose();
				objConn.Close();

				//clears all memory
				m_Section = null;
				m_Option = null;
				m_Schedule = null;
			}
			catch(Exception ex)
			{
				HouseholdInventory.clsErrors clsError = new HouseholdInventory.clsErrors();
				clsError.ErrorTrace(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
				clsError = null;
			}
			finally
			{
				objConn.Close();
			}
		}

		//utility
		//Retrieve the default data for the main form.
		public void GetDefaults(string Section)
		{
			SqlCeConnection objConn = null;
			
			try
			{
				objConn = new SqlCeConnection("Data Source = PTouch.sdf");
				objConn.Open();

				SqlCeCommand cmd = objConn.CreateCommand();
					
				cmd.CommandText = "Select * from tblDefault";

				SqlCeDataReader drResult = cmd.ExecuteReader();
				
				//Initialize variable
				string InDB = "";

				while(drResult.Read())
				{
					InDB = drResult.GetString(0);
					if(InDB == Section)
					{
						// Columns 1 and 2 are Options and Schedule. If no row matches Section,
						// m_Option and m_Schedule keep whatever they held before.
						m_Option = drResult.GetString(1);
						m_Schedule = drResult.GetString(2);
						break;
					}
				}

				objConn.Close();

				cmd.Dispose();
				drResult.Dispose();
			}
			catch(NullReferenceException)
			{
				m_Option = "";
				m_Schedule = "";
			}
			catch(Exception ex)
			{
				m_Option = "";
				m_Schedule = "";
			}
			finally
			{
				objConn.Close();
			}
		}
		#endregion SUBROUTINES FOR DEFAULTS

		//Deletes an expense and its related balance, date and address rows
		public void DeleteExpense(int ID)
		{
			m_ID = ID;

			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();
	  
			SqlCeCommand cmd = objConn.CreateCommand();
			// Removes the rows AddExpense wrote under this ID, plus any tblAddress rows with that
			// ID. tblID is left unchanged.
			cmd.CommandText = "DELETE tblExpense " + " WHERE ID = " + m_ID +"";
			cmd.ExecuteNonQuery();

			cmd.CommandText = "DELETE tblBalance " + " WHERE ID = " + m_ID +"";
			cmd.ExecuteNonQuery();

			cmd.CommandText = "DELETE tblDates WHERE ID = " + m_ID +"";
			cmd.ExecuteNonQuery();

			cmd.CommandText = "DELETE tblAddress WHERE ID = " + m_ID +"";
			cmd.ExecuteNonQuery();

			cmd.Dispose();
			objConn.Close();

			//Clears Memory
			m_ID = 0;
		}

		//utility
		//Loads a table of address data.  All address data related to the main table row by the ID
		//value
		public DataTable LoadAddress(int ID)
		{
			m_ID = ID;

			SqlCeConnection objConn = null;
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();

			SqlCeCommand objCmd = objConn.CreateCommand();
			// Returns the filled Address table, which has no rows when the ID has none.
			objCmd.CommandText = "SELECT * FROM tblAddress WHERE ID = " + m_ID +"";
	
			SqlCeDataAdapter Adapter = new SqlCeDataAdapter();
			DataSet dataset = new DataSet();

			Adapter.SelectCommand = objCmd;
			Adapter.Fill(dataset,"Address");

			DataTable dtAddress = new DataTable();
			dtAddress = dataset.Tables["Address"];

			objConn.Close();
			objCmd.Dispose();

			return(dtAddress);
		}

		//utility
		//Address properties
		public void AddAddress()
		{
			try
			{
				SqlCeConnection objConn = null;	
				objConn = new SqlCeConnection("Data Source = PTouch.sdf");
				objConn.Open();
	  
				SqlCeCommand cmd = objConn.CreateCommand();
					
				// Uses m_ID for the row, so ID must first be set to the related expense's ID. On
				// failure the error is logged and the fields keep their values.
				cmd.CommandText = "INSERT INTO tblAddress (ID, Address, Phone, Fax, EMail, WebAddress) Values(?,?,?,?,?,?)";
					// Populate the command object with parameters.
					cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.Int));
					cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NText));
					cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.NText));
					cmd.Parameters.Add(new SqlCeParameter("p4", System.Data.SqlDbType.NText));
					cmd.Parameters.Add(new SqlCeParameter("p5", System.Data.SqlDbType.NText));
					cmd.Parameters.Add(new SqlCeParameter("p6", System.Data.SqlDbType.NText));
				
					//if data > than values below, data is truncated.
					cmd.Parameters["p2"].Size = 100;
					cmd.Parameters["p3"].Size = 30;
					cmd.Parameters["p4"].Size = 30;
					cmd.Parameters["p5"].Size = 80;
					cmd.Parameters["p6"].Size = 80;

					// Prepare the execution plan.
					cmd.Prepare();
				
					// Execute the update statement.
					//ID
					cmd.Parameters["p1"].Value = m_ID;
					//Address
					cmd.Parameters["p2"].Value = m_Address;
					//Phone
					cmd.Parameters["p3"].Value = m_Phone;
					//Fax
					cmd.Parameters["p4"].Value = m_Fax;
					//EMail
					cmd.Parameters["p5"].Value = m_EMail;
					//Web Address
					cmd.Parameters["p6"].Value = m_WebAddress;

					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
					cmd.Dispose();
					objConn.Close();

				//Clear all memory
				m_ID = 0;
				m_Address = "";
				m_Phone = "";
				m_Fax = "";
				m_EMail = "";
				m_WebAddress = "";
			}
			catch(Exception ex)
			{
				HouseholdInventory.clsErrors clsErrors = new HouseholdInventory.clsErrors();
				clsErrors.ErrorTrace(ex.Message);
				clsErrors = null;
			}
		}

		//Initialization routine for arraylist to generate default list values
		private void GenerateDefaultValues()
		{
			ArrayList NumericSize = new ArrayList();
			ArrayList NumericDescr = new ArrayList();
			ArrayList Category = new ArrayList();
			ArrayList Merchandise = new ArrayList();

			Category.Add("Clothing");
			Category.Add("Food");
			Category.Add("Household Cleaning");
			Category.Add("Hardware/Lawn & Garden");

			Merchandise.Add("Shirts");
			Merchandise.Add("Socks");
			Merchandise.Add("Suits");
			Merchandise.Add("Dresses");
			Merchandise.Add("Tops");
			Merchandise.Add("Skirts");
			Merchandise.Add("Pants");
			Merchandise.Add("Coats");
			Merchandise.Add("Jackets");
			Merchandise.Add("Underwear");
			Merchandise.Add("Shoes/Boots");
			Merchandise.Add("Cheese");
			Merchandise.Add("Butter");
			Merchandise.Add("Milk");
			Merchandise.Add("Beans");
			Merchandise.Add("Eggs");
			Merchandise.Add("Fish");
			Merchandise.Add("Meats");
			Merchandise.Add("Poultry");
			Merchandise.Add("Fruits");
			Merchandise.Add("Vegetables");
			Merchandise.Add("Breads");
			Merchandise.Add("Cereal");
			// PopulateDefaultTables indexes these names 0 to 3, so their order must stay Dairy,
			// Protein, Produce, Grain.
			string[] foodgrp = {"Dairy", "Protein", "Produce", "Grain"};
			Merchandise.Add("Dish Detergent");
			Merchandise.Add("Bleach");
			Merchandise.Add("Laundry Detergent");
			Merchandise.Add("Soaps");
			Merchandise.Add("Floor Wax");
			Merchandise.Add("Cleaners");
			Merchandise.Add("Power Tools");
			Merchandise.Add("Hand Tools");
			Merchandise.Add("Fertilizers");
			Merchandise.Add("Schrubs/Plants");
			Merchandise.Add("Building/Repair Supplies");

			NumericSize.Add("1/16");
			NumericSize.Add("1/8");
			NumericSize.Add("1/4");
			NumericSize.Add("1/2");
			NumericSize.Add("3/4");
			// Adds the whole numbers 1 through 56 after the five fractions, 61 sizes in all.
			for(int i = 1; i < 57; i++)
			{
				NumericSize.Add(i);
			}

			NumericDescr.Add("N/A");
			NumericDescr.Add("oz.");
			NumericDescr.Add("qt.");
			NumericDescr.Add("gal.");
			NumericDescr.Add("ltr.");
			NumericDescr.Add("pr.");
			NumericDescr.Add("dz.");
			NumericDescr.Add("lb.");
			NumericDescr.Add("in.");
			NumericDescr.Add("ft.");
			NumericDescr.Add("S");
			NumericDescr.Add("M");
			NumericDescr.Add("L");
			NumericDescr.Add("XL");
			NumericDescr.Add("XXL");
			NumericDescr.Add("Bag");
			NumericDescr.Add("Bottle");
			NumericDescr.Add("Box");
			NumericDescr.Add("Can");
			NumericDescr.Add("Jar");
			NumericDescr.Add("Loaf");
			NumericDescr.Add("Pkg");
			NumericDescr.Add("Size");

			PopulateDefaultTables(Category, Merchandise, NumericSize, NumericDescr, foodgrp);
			SetRegDefaults();
		}

		//Populated the default values into the tables 
		private void PopulateDefaultTables(ArrayList Category, ArrayList Merchandise, ArrayList NumericSize, ArrayList NumericDescr, string[] foodgrp)
		{
			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();

			try
			{
				//counter variables
				int iCount = 0;
				int i = 0;

				// These counts split Merchandise by list order: 11 clothing, 12 food, 6 cleaning
				// and 5 hardware items, 34 in all. The total must equal Merchandise.Count.
				// Category[n] gets CategoryID n + 1, so the IDs run from 1 to 4.
				int[] MerchCount = {11, 12, 6, 5};
							
				SqlCeCommand cmd = objConn.CreateCommand();
					
				//populate tables	
				for(int n = 0; n < MerchCount.Length; n++)
				{
					cmd.CommandText = "INSERT INTO tblCategory (CategoryID, CategoryName) Values(?,?)";
					// Populate the command object with parameters.
					cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.Int));
					cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NVarChar));

					//if data > than values below, data is truncated.
					cmd.Parameters["p2"].Size = 50;

					// Prepare the execution plan.
					cmd.Prepare();
				
					// Execute the update statement.
					//CategoryID
					cmd.Parameters["p1"].Value= n + 1;
					//CategoryName
					cmd.Parameters["p2"].Value = Category[n];

					cmd.ExecuteNonQuery();
					// The loop adds the parameters again on every pass. The collection is emptied
					// after each execute, or the next statement would carry more parameters than
					// placeholders.
					cmd.Parameters.Clear();

					// i restarts at 0 for each category, but iCount is never reset, so iCount
					// walks Merchandise straight through across all four categories.
					i = 0;
					while(i < MerchCount[n])
					{
						cmd.CommandText = "INSERT INTO tblMerchandise (MerchName, FoodGroup, CategoryID) Values(?,?,?)";
						// Populate the command object with parameters.
						cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NVarChar));
						cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NVarChar));
						cmd.Parameters.Add(new SqlCeParameter("p3", System.Data.SqlDbType.Int));

						//if data > than values below, data is truncated.
						cmd.Parameters["p1"].Size = 30;
						cmd.Parameters["p2"].Size = 30;

						// Prepare the execution plan.
						cmd.Prepare();
				
						// Execute the update statement.
						//MerchName
						cmd.Parameters["p1"].Value = Merchandise[iCount];
						
						//FoodGroup
						//Food Group Categories

						//Dairy
						if(n == 1 && (i == 0 || i == 1 || i == 2))//cheese, butter and milk
						{
							// Only category index 1 (Food, CategoryID 2) gets food groups, chosen
							// by position i within it: 0–2 Dairy, 3–7 Protein, 8–9 Produce, 10–11
							// Grain. This depends on the order of both the food items and foodgrp.
							cmd.Parameters["p2"].Value = foodgrp[0];
						}
						else if(n == 1 && (i == 3 || i == 4 || i == 5 || i == 6 || i == 7))//beans, eggs, fish, meats and poultry
						{
							cmd.Parameters["p2"].Value = foodgrp[1];
						}
						else if(n == 1 && (i == 8 || i == 9))//fruits and vegetables
						{
							cmd.Parameters["p2"].Value = foodgrp[2];
						}
						else if(n == 1 && (i == 10 || i == 11))//breads and cereal
						{
							cmd.Parameters["p2"].Value = foodgrp[3];
						}
						else
						{
							// Every item outside the food category gets the literal text NoValue
							// as its food group.
							cmd.Parameters["p2"].Value = "NoValue";
						}

						//The List Catgory Value
						cmd.Parameters["p3"].Value = n + 1;

						cmd.ExecuteNonQuery();
						cmd.Parameters.Clear();

						iCount++;
						i++;
					}				
				}

				//load tblSize
				for(int k = 0; k <= NumericSize.Count - 1; k++)
				{
					cmd.CommandText = "INSERT INTO tblSize (Size) Values(?)";
					// Populate the command object with parameters.
					cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NVarChar));
					cmd.Parameters["p1"].Size = 5;

					// Prepare the execution plan.
					cmd.Prepare();
				
					// Execute the update statement.
					//Size
					cmd.Parameters["p1"].Value = NumericSize[k];

					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
				}

				//load tblSizeDescr
				for(int j = 0; j <= NumericDescr.Count - 1; j++)
				{
					cmd.CommandText = "INSERT INTO tblSizeDescr (AmountName) Values(?)";
					// Populate the command object with parameters.
					cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NVarChar));
					cmd.Parameters["p1"].Size = 7;

					// Prepare the execution plan.
					cmd.Prepare();
				
					// Execute the update statement.
					//Descr
					cmd.Parameters["p1"].Value = NumericDescr[j];

					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
				}
			}
			catch(Exception ex)
			{
				HouseholdInventory.clsErrors clsError = new HouseholdInventory.clsErrors();
				clsError.ErrorTrace(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
				clsError = null;
			}
			finally
			{
				objConn.Close();
			}
		}

		//Sets the initial registration key value
		private void SetRegDefaults()
		{
			SqlCeConnection objConn = null;	
			objConn = new SqlCeConnection("Data Source = PTouch.sdf");
			objConn.Open();
	  
			SqlCeCommand cmd = objConn.CreateCommand();					
					
			//Initializes the registration key for the evaluation period
			cmd.CommandText = "INSERT INTO tblRegister (RegKey, EvalEnd) Values(?,?)";
			// Populate the command object with parameters.
			cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NVarChar));
			cmd.Parameters.Add(new SqlCeParameter("p2", System.Data.SqlDbType.NVarChar));
			cmd.Parameters["p1"].Size = 12;
			cmd.Parameters["p2"].Size = 10;
				
			// Prepare the execution plan.
			cmd.Prepare();
				
			// Execute the update statement.			
			TimeSpan span = new TimeSpan(31, 0, 0, 0);
			DateTime dateEnd = DateTime.Now;
			// Stores now plus 31 days as a short date, so the time of day is dropped and the value
			// reads back as midnight. The text must fit EvalEnd's nvarchar(10). It must also parse
			// with Convert.ToDateTime in CheckRegistration, which relies on the same culture's
			// format.
			string strLimit = dateEnd.Add(span).ToShortDateString();
			cmd.Parameters["p1"].Value = "000000000000";
			cmd.Parameters["p2"].Value = strLimit;
			

			cmd.ExecuteNonQuery();
			cmd.Parameters.Clear();
			cmd.Dispose();
			objConn.Close();
		}

		//Adds the registration key to the database
		public void AddRegKey()
		{
			SqlCeConnection SQLConnection = null;	
			SQLConnection = new SqlCeConnection("Data Source = PTouch.sdf");
			SQLConnection.Open();

			SqlCeCommand cmd = SQLConnection.CreateCommand();

			// There is no WHERE clause, so every row of tblRegister gets the key. SetRegDefaults
			// creates only one row.
			cmd.CommandText = "UPDATE tblRegister  SET RegKey = ?";
			cmd.Parameters.Add(new SqlCeParameter("p1", System.Data.SqlDbType.NVarChar));
			cmd.Parameters["p1"].Value = m_RegKey ?? "";

			cmd.ExecuteNonQuery();

			cmd.Dispose();
			SQLConnection.Close();
		
			//Clear all memory
			m_RegKey = "";
		}

		//Determines the number of days remaining in the evaluation.
		public void CheckRegistration()
		{
			DateTime dtToday = new DateTime();
			DateTime dtEnd = new DateTime();
			
			TimeSpan result = new TimeSpan();

			dtToday = DateTime.Now;

			try
			{
				SqlCeConnection SQLConnection = null;	
				SQLConnection = new SqlCeConnection("Data Source = PTouch.sdf");
				SQLConnection.Open();

				SqlCeCommand cmd = SQLConnection.CreateCommand();

				cmd.CommandText = "Select RegKey, EvalEnd from tblRegister";

				SqlCeDataReader drReader = cmd.ExecuteReader();

				string strTemp = "";

				// Every row is read and the last one decides m_Days. SetRegDefaults writes only
				// one row.
				while(drReader.Read())
				{
					strTemp = drReader.GetString(0);
					// A 12-character key other than the placeholder that SetRegDefaults writes
					// sets m_Days to 256 without reading EvalEnd.
					if(strTemp.Length == 12 && strTemp != "000000000000")
					{
						m_Days = 256;
					}
					else
					{
						// result.Days truncates toward zero. Created at 14:00 on day D, the end
						// reads back as midnight of D+31. At 14:00 on D+1 the gap is 29 days 10
						// hours, so m_Days is 29. Within a day on either side of the end it is 0,
						// and it turns negative one full day after.
						dtEnd = Convert.ToDateTime(drReader.GetString(1));
						result = dtEnd.Subtract(dtToday);
						m_Days = Convert.ToInt32(result.Days);
					}
				}

				SQLConnection.Close();
				cmd.Dispose();
			}
			catch(Exception)
			{
				m_Days = 256;
			}
		}
	}
}
