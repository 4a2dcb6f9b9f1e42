using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.Common;
using HouseholdInventory;

namespace Personal_Touch
{
    /// <summary>
    /// Data access for the shopping list in the PTouch.sdf database. Each method opens and closes
    /// its own connection, and every query result is returned as a table inside a new DataSet.
    /// </summary>
    public class ShoppingList
    {

        private clsDataAccess clsData;//Object to manipulate specifically the ID for the Shopping List.
        private static ShoppingList uniqueInstance;

        /// <summary>
        /// Retrieve the single instance of this Class.
        /// </summary>
        /// <returns></returns>
        public static ShoppingList GetInstance()
        {
            // Created on first call and reused afterwards. Only the instance methods need it; the
            // static loaders can be called without it.
            if (uniqueInstance == null)
            {
                uniqueInstance = new ShoppingList();

            }
            return uniqueInstance;
        }

        /// <summary>
        /// Primes the Dataset with the look-up values for the varous fields.
        /// </summary>
        /// <returns></returns>
        public DataSet ReadDefaults()
        {
            DataSet dsDefault = new DataSet();
            SqlCeDataAdapter da = new SqlCeDataAdapter();
            SqlCeConnection conn = null;

            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT * FROM tblShopDefault";
            da.SelectCommand = cmd;
            // Callers find the rows under the table name "Default".
            da.Fill(dsDefault, "Default");


            conn.Close();
            cmd.Dispose();

            return dsDefault;
        }

        /// <summary>
        /// Populates the DataSet with the whole Shopping List.
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="FoodGroup"></param>
        /// <param name="MerchName"></param>
        /// <returns></returns>
        public static DataSet ReadAll(string CategoryName, string FoodGroup, string MerchName)
        {
            // The three arguments do not filter this query, so every row of tblShopList is
            // returned under the table name "Shopping".
            DataSet dsHouse = new DataSet();
            SqlCeDataAdapter da = new SqlCeDataAdapter();

            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT * FROM tblShopList";
            da.SelectCommand = cmd;
            da.Fill(dsHouse, "Shopping");

            conn.Close();
            cmd.Dispose();

            return dsHouse;
        }

        /// <summary>
        /// For testing purpose, demonstrates that reading is flexible based on the parametres given.
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="FoodGroup"></param>
        /// <param name="MerchName"></param>
        /// <returns></returns>
        public static DataSet ReadCategory(string CategoryName, string FoodGroup, string MerchName)
        {
            DataSet dsHouse = new DataSet();

            return dsHouse;
        }

        /// <summary>
        /// For testing purpose, demonstrates that reading is flexible based on the parametres given.
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="FoodGroup"></param>
        /// <param name="MerchName"></param>
        /// <returns></returns>
        public static DataSet ReadCategory_FoodGroup(string CategoryName, string FoodGroup, string MerchName)
        {
            DataSet dsHouse = new DataSet();

            return dsHouse;
        }

        /// <summary>
        /// For testing purpose, demonstrates that reading is flexible based on the parametres given.
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="FoodGroup"></param>
        /// <param name="MerchName"></param>
        /// <returns></returns>
        public static DataSet ReadCategory_FoodGroup_MerchName(string CategoryName, string FoodGroup, string MerchName)
        {
            DataSet dsHouse = new DataSet();

            return dsHouse;
        }

        /// <summary>
        /// Populates the DataSet with a list of Merchandise Categories
        /// </summary>
        /// <param name="blank1"></param>
        /// <param name="blank2"></param>
        /// <param name="blank3"></param>
        /// <returns></returns>
        public static DataSet LoadCategory(string blank1, string blank2, string blank3)
        {
            DataSet dsCategory = new DataSet();
            SqlCeDataAdapter da = new SqlCeDataAdapter();

            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();
            // DISTINCT applies to the (CategoryID, CategoryName) pair, so one ID with two
            // spellings gives two rows.
            cmd.CommandText = "SELECT DISTINCT CategoryID, CategoryName FROM tblCategory";
            da.SelectCommand = cmd;
            da.Fill(dsCategory, "Category");

            conn.Close();
            cmd.Dispose();

            return dsCategory;
        }

        /// <summary>
        /// Populates the DataSet with a list of Merchandise.
        /// </summary>
        /// <param name="strCategoryID"></param>
        /// <param name="strFDGrp"></param>
        /// <param name="blank3"></param>
        /// <returns></returns>
        public static DataSet LoadMerchandise(string strCategoryID, string strFDGrp, string blank3)
        {
            // Convert.ToInt32 gives 0 for null and throws FormatException for empty or non-numeric
            // text. Nothing catches that exception here, so it reaches the caller before any
            // connection is opened.
            int iCategoryID = System.Convert.ToInt32(strCategoryID);
            DataSet dsMerchandise = new DataSet();
            SqlCeDataAdapter da = new SqlCeDataAdapter();

            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();

            // Category 0 means no category filter and "" means no food group filter. A null food
            // group is not equal to "", so it takes a filtering branch and is bound as "", which
            // matches only an empty FoodGroup.
            if ((strFDGrp != "") && (iCategoryID != 0))
            {
                // The category is inlined as its integer text, and the food group binds to the
                // single ? mark.
                cmd.CommandText = "SELECT DISTINCT MerchName, FoodGroup, CategoryID FROM tblMerchandise Where FoodGroup = ? And CategoryID = " + iCategoryID;
                cmd.Parameters.Add(new SqlCeParameter("p1", strFDGrp ?? ""));
            }
            else if ((strFDGrp == "") && (iCategoryID != 0))
            {
                cmd.CommandText = "SELECT DISTINCT MerchName, FoodGroup, CategoryID FROM tblMerchandise Where CategoryID = " + iCategoryID;
            }
            else if ((strFDGrp != "") && ( iCategoryID == 0))
            {
                cmd.CommandText = "SELECT DISTINCT MerchName, FoodGroup, CategoryID FROM tblMerchandise Where FoodGroup = ?";
                cmd.Parameters.Add(new SqlCeParameter("p1", strFDGrp ?? ""));

            }
            else
            {
                cmd.CommandText = "SELECT DISTINCT MerchName, FoodGroup, CategoryID FROM tblMerchandise";
            }
            da.SelectCommand = cmd;
            da.Fill(dsMerchandise, "Merchandise");

            conn.Close();
            cmd.Dispose();

            return dsMerchandise;
        }

        /// <summary>
        /// For demonstration as no size is currently available.
        /// </summary>
        /// <param name="blank1"></param>
        /// <param name="blank2"></param>
        /// <param name="blank3"></param>
        /// <returns></returns>
        public static DataSet LoadSize(string blank1, string blank2, string blank3)
        {
            DataSet dsSize = new DataSet();
            SqlCeDataAdapter da = new SqlCeDataAdapter();

            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT Size FROM tblSize";
            da.SelectCommand = cmd;
            da.Fill(dsSize, "Size");

            conn.Close();
            cmd.Dispose();

            return dsSize;
        }

        /// <summary>
        /// For demonstration as no size amounts are currently available.
        /// </summary>
        /// <param name="blank1"></param>
        /// <param name="blank2"></param>
        /// <param name="blank3"></param>
        /// <returns></returns>
        public static DataSet LoadSizeDescr(string blank1, string blank2, string blank3)
        {
            DataSet dsSizeDescr = new DataSet();
            SqlCeDataAdapter da = new SqlCeDataAdapter();

            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT AmountName FROM tblSizeDescr";
            da.SelectCommand = cmd;
            da.Fill(dsSizeDescr, "SizeDescr");

            conn.Close();
            cmd.Dispose();

            return dsSizeDescr;
        }

        /// <summary>
        /// Inserts a new Item into the Shopping List
        /// </summary>
        /// <param name="Size"></param>
        /// <param name="SizeDescr"></param>
        /// <param name="FoodGroup"></param>
        /// <param name="MerchName"></param>
        /// <param name="MerchDescr"></param>
        /// <param name="Purchased"></param>
        /// <param name="CategoryID"></param>
        public void AddToShopping(string Size, string SizeDescr, string FoodGroup, string MerchName, string MerchDescr, int Purchased, int CategoryID)
        {
            clsData = clsDataAccess.GetInstance();//Creates the instance of the ID, if it exists.
            // The new ID is the stored maximum plus one. For example, a stored 41 inserts row 42
            // and then stores 42.
            int newID = clsData.GetMaxID();//Retrieves the ID from the table in it is not 0
            newID = newID + 1;//Increments the ID.

            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();
            // Values bind to the ? marks in the order the parameters are added, so that order must
            // match the column list.
            cmd.CommandText = "INSERT INTO tblShopList (ID, Size, SizeDescr, FoodGroup, MerchName, MerchDescr, Purchased, CategoryID) Values(?,?,?,?,?,?,?,?)";

            ///Adds the parameters to the Command object
            cmd.Parameters.Add(new SqlCeParameter("p1", SqlDbType.Int));
            cmd.Parameters.Add(new SqlCeParameter("p2", SqlDbType.NChar));
            cmd.Parameters.Add(new SqlCeParameter("p3", SqlDbType.NChar));
            cmd.Parameters.Add(new SqlCeParameter("p4", SqlDbType.NChar));
            cmd.Parameters.Add(new SqlCeParameter("p5", SqlDbType.NChar));
            cmd.Parameters.Add(new SqlCeParameter("p6", SqlDbType.NChar));
            cmd.Parameters.Add(new SqlCeParameter("p7", SqlDbType.Int));
            cmd.Parameters.Add(new SqlCeParameter("p8", SqlDbType.Int));

            ///Sets the length of the fields where necessary.
            cmd.Parameters["p2"].Size = 5;
            cmd.Parameters["p3"].Size = 8;
            cmd.Parameters["p4"].Size = 30;
            cmd.Parameters["p5"].Size = 30;
            cmd.Parameters["p6"].Size = 40;

             ///Sets and execute the sql.
            cmd.Prepare();
            cmd.Parameters["p1"].Value = newID;
            // The strings are assigned as given, with no null-to-empty substitution as in
            // UpdateShopping.
            cmd.Parameters["p2"].Value = Size;
            cmd.Parameters["p3"].Value = SizeDescr;
            cmd.Parameters["p4"].Value = FoodGroup;
            cmd.Parameters["p5"].Value = MerchName;
            cmd.Parameters["p6"].Value = MerchDescr;
            cmd.Parameters["p7"].Value = Purchased;
            cmd.Parameters["p8"].Value = CategoryID;

            cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            cmd.Dispose();
            conn.Close();
            // The new ID is recorded only after the insert succeeds. If ExecuteNonQuery throws,
            // AddID is not reached and the stored ID stays unchanged.
            clsData.ID = newID;
            clsData.AddID();//Adds or update the new ID changes to the table.
        }


        /// <summary>
        /// Updates the Shopping list with now Item.
        /// </summary>
        /// <param name="Size"></param>
        /// <param name="SizeDescr"></param>
        /// <param name="FoodGroup"></param>
        /// <param name="MerchName"></param>
        /// <param name="MerchDescr"></param>
        /// <param name="Purchased"></param>
        /// <param name="CategoryID"></param>
        /// <param name="ID"></param>
        public void UpdateShopping(string Size, string SizeDescr, string FoodGroup, string MerchName, string MerchDescr, int Purchased, int CategoryID, int ID)
        {
            clsData = clsDataAccess.GetInstance();//Creates the instance of the ID, if it exists.

            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();
            try
            {
                SqlCeCommand cmd = conn.CreateCommand();
                cmd.CommandText = "Update tblShopList Set Size = ?, SizeDescr = ?, FoodGroup = ?, MerchName = ?, MerchDescr = ?, Purchased = ?, CategoryID = ? Where ID = ?";
                // Null strings are stored as "". All eight values bind by position, so ID must
                // stay last to match the WHERE clause.
                cmd.Parameters.Add(new SqlCeParameter("p1", Size ?? ""));
                cmd.Parameters.Add(new SqlCeParameter("p2", SizeDescr ?? ""));
                cmd.Parameters.Add(new SqlCeParameter("p3", FoodGroup ?? ""));
                cmd.Parameters.Add(new SqlCeParameter("p4", MerchName ?? ""));
                cmd.Parameters.Add(new SqlCeParameter("p5", MerchDescr ?? ""));
                cmd.Parameters.Add(new SqlCeParameter("p6", Purchased));
                cmd.Parameters.Add(new SqlCeParameter("p7", CategoryID));
                cmd.Parameters.Add(new SqlCeParameter("p8", ID));
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                conn.Close();
            }
            catch (Exception x)
            {
                clsErrors clsError = new clsErrors();
                // The inner exception's message is preferred when present. The error is shown to
                // the user and not rethrown, so the caller cannot tell that the update failed.
                clsError.ErrorTrace(x.InnerException != null ? x.InnerException.Message : x.Message);
                clsError = null;
            }
            finally
            {
                // Runs on both paths. Close on a connection that is already closed is allowed, so
                // the earlier Close in the try block does no harm.
                conn.Close();
            }
        }

        /// <summary>
        /// Returns a list of items from tblShopList
        /// </summary>
        /// <param name="strCategoryID"></param>
        /// <param name="strFDGrp"></param>
        /// <param name="blank3"></param>
        /// <returns></returns>
        public static DataSet LoadShoppingList(string strCategoryID, string strFDGrp, string blank3)
        {
            SqlCeConnection conn = null;
            DataSet dsShopping = new DataSet();

            try
            {
                // The conversion is inside the try block, so bad category text produces a message
                // box and an empty DataSet instead of an exception.
                int iCategoryID = System.Convert.ToInt32(strCategoryID);
                SqlCeDataAdapter da = new SqlCeDataAdapter();

                conn = new SqlCeConnection("Data Source = PTouch.sdf");
                conn.Open();

                SqlCeCommand cmd = conn.CreateCommand();


                // A food group given without a category falls to the last branch, so the food
                // group is ignored there.
                if ((strFDGrp != "") && (iCategoryID != 0))
                {
                    // LIKE is given the text unchanged. Partial matches need the caller to include
                    // % wildcards, and without them the comparison behaves as equality.
                    cmd.CommandText = "SELECT * FROM tblShopList Where FoodGroup Like ? And CategoryID = " + iCategoryID;
                    cmd.Parameters.Add(new SqlCeParameter("p1", strFDGrp ?? ""));
                }
                else if ((strFDGrp == "") && (iCategoryID != 0))
                {
                    cmd.CommandText = "SELECT * FROM tblShopList Where CategoryID = " + iCategoryID;
                }
                else
                {
                    // With no category, only rows whose CategoryID is above 0 are returned, so
                    // rows with category 0 or below never appear here.
                    cmd.CommandText = "SELECT * FROM tblShopList Where CategoryID > " + 0;
                }
                da.SelectCommand = cmd;
                da.Fill(dsShopping, "Shopping");

                conn.Close();
                cmd.Dispose();
            }
            catch (Exception x)
            {
                // Exceptions whose message is exactly "out of scope" or empty are ignored without
                // a message box. The DataSet is still returned, empty or partly filled.
                if ((x.Message != "out of scope") && (x.Message != ""))
                {
                    clsErrors clsError = new clsErrors();
                    clsError.ErrorTrace(x.InnerException != null ? x.InnerException.Message : x.Message);
                    clsError = null;
                }
            }
            finally
            {
                // conn stays null when the conversion or the constructor throws, so it is checked
                // before Close.
                if (conn != null)
                    conn.Close();
            }
            return dsShopping;
        }

        /// <summary>
        /// Deletes the item form the Shopping list.
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteShopItem(int ID)
        {
            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();
            // A missing ID deletes nothing and raises no error.
            cmd.CommandText = "DELETE tblShopList Where ID = " + ID;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            conn.Close();
        }

        /// <summary>
        /// Updates the value of tblShopList.Purchased
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="val"></param>
        public void UpdateShopItem(int ID, int val)
        {
            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();
            // Both values are integers and are written into the SQL as their decimal text. val
            // replaces Purchased as given, with no range check.
            cmd.CommandText = "Update tblShopList Set Purchased = " + val + " Where ID = " + ID;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            conn.Close();
        }

        /// <summary>
        /// Retrieve a selected item from tblShopList
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataSet GetItem(int ID)
        {
            DataSet dsGetItem = new DataSet();
            SqlCeDataAdapter da = new SqlCeDataAdapter();

            SqlCeConnection conn = null;
            conn = new SqlCeConnection("Data Source = PTouch.sdf");
            conn.Open();

            SqlCeCommand cmd = conn.CreateCommand();
            // When no row has this ID, the "Shopping" table comes back empty rather than null.
            cmd.CommandText = "Select * From tblShopList Where ID = " + ID;
            da.SelectCommand = cmd;
            da.Fill(dsGetItem, "Shopping");
            cmd.Dispose();

            conn.Close();
            return dsGetItem;
        }
    }
}
