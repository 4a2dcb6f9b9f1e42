/*
 * Copies one server table into the local SQL Server CE file using Remote Data Access. GetInstance
 * hands out a lazily created shared instance, though the public constructor still allows other
 * instances. PullRDA first makes sure PTouch.sdf exists, creating it through clsDataAccess when it
 * is absent, because the pull writes into that file. Any exception is caught and shown in a
 * message box, so the method always returns normally.
 */
using System;
using System.Configuration;
using System.Data.SqlServerCe;
using HouseholdInventory;

namespace Personal_Touch
{
    public class clsRDA
    {
        private static clsRDA uniqueInstance;
        private clsDataAccess clsData;
        public clsRDA()
        {        
        }

        /// <summary>
        /// Ensures only one instance of this class is in existence.
        /// </summary>
        /// <returns></returns>
        public static clsRDA GetInstance()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new clsRDA();
            }
            return uniqueInstance;
        }

        /// <summary>
        /// Reads a table from the premier server.
        /// </summary>
        public void PullRDA()
        {
            try
            {
                // File.Exists resolves the relative name against the current directory.
                if (System.IO.File.Exists("PTouch.sdf") == false)
                {
                    clsData = clsDataAccess.GetInstance();
                    clsData.CreateDB();
                }

                string premier = "Provider=sqloledb; Data Source=dbserver.example;Initial Catalog=PTouch; User Id=" + ConfigurationManager.AppSettings["PublisherLogin"] + ";Password=" + ConfigurationManager.AppSettings["PublisherPassword"];

                SqlCeRemoteDataAccess rda = null;
                rda = new SqlCeRemoteDataAccess();
                rda.InternetLogin = "";
                rda.InternetPassword = "";
                rda.InternetUrl = "https://dbserver.example/PTouch/scesa20.dll";
                rda.LocalConnectionString = "Provider=Microsoft.SQLSERVER.OLEDB.CE.2.0;Data Source=PTouch.sdf";
                // The rows become the local tblExpense table. TrackingOn has local changes to it
                // recorded, and ErrorTable names the local table that receives row errors.
                rda.Pull("tblExpense", "Select * from tblExpense", premier, RdaTrackOption.TrackingOn, "ErrorTable");

            }
            catch (Exception x)
            {
                clsErrors clsError = new clsErrors();
                clsError.ErrorTrace(x.Message);
                clsError = null;
            }
        }
    }
}
