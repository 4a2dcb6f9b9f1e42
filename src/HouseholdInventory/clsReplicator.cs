using System;
using System.Data.SqlServerCe;
using System.Data.Common;
using HouseholdInventory;

namespace Personal_Touch
{
    /// <summary>
    /// Requirement for this class.
    /// Available on both publisher and subscriber.
    /// Requires: approotdirectory\sscesa20.dll
    /// </summary>
    public class clsReplicator
    {
        private static clsReplicator uniqueInstance;
        public clsReplicator()
        { 
        }

        /// <summary>
        /// Ensures only one instance of this class is in existence.
        /// </summary>
        /// <returns></returns>
        public static clsReplicator GetInstance()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new clsReplicator();
            }
            return uniqueInstance;
        }

        /// <summary>
        /// Performs the replication.
        /// </summary>
        public void CreateSubscription()
        {
            SqlCeReplication repl = null;            

            //Create the default subscription. 
            try
            {
                repl = new SqlCeReplication();

                //For IIS Access
                repl.InternetUrl = "http://dbserver.example/PTouch/scesa20.dll";
                repl.Publisher = "dbserver.example";
                repl.PublisherDatabase = "PTouch";
                repl.PublisherLogin = "appuser";
                repl.PublisherPassword = "<password>";

                repl.Publication = "PTouch_Publication";
                repl.SubscriberConnectionString = "Provider=Microsoft.SQLSERVER.OLEDB.CE.2.0;Data Source=PTouch.sdf";
                repl.Subscriber = "PTouch_copy";

                if (System.IO.File.Exists("PTouch.sdf") == false)
                {
                    repl.AddSubscription(AddOption.CreateDatabase);
                }
                else
                {
                    repl.AddSubscription(AddOption.ExistingDatabase);
                }

                repl.Synchronize();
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
