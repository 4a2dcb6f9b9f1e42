/*
 * Subscribes the local PTouch.sdf file to a merge publication and synchronizes it, using SQL
 * Server CE replication over an IIS endpoint. CreateSubscription fills in the publisher,
 * publication and subscriber settings, taking the login and password from application settings. It
 * then adds the subscription and calls Synchronize. The subscription uses CreateDatabase when the
 * file is missing and ExistingDatabase otherwise. GetInstance returns one lazily created shared
 * instance.
 */
using System;
using System.Configuration;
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
                repl.InternetUrl = "https://dbserver.example/PTouch/scesa20.dll";
                repl.Publisher = "dbserver.example";
                repl.PublisherDatabase = "PTouch";
                repl.PublisherLogin = ConfigurationManager.AppSettings["PublisherLogin"];
                repl.PublisherPassword = ConfigurationManager.AppSettings["PublisherPassword"];

                repl.Publication = "PTouch_Publication";
                repl.SubscriberConnectionString = "Provider=Microsoft.SQLSERVER.OLEDB.CE.2.0;Data Source=PTouch.sdf";
                repl.Subscriber = "PTouch_copy";

                // When the file is absent, AddSubscription creates it. File.Exists resolves the
                // relative name against the current directory.
                if (System.IO.File.Exists("PTouch.sdf") == false)
                {
                    repl.AddSubscription(AddOption.CreateDatabase);
                }
                else
                {
                    // Swallowing a SqlCeException lets Synchronize still run. Any other exception
                    // type falls through to the outer catch and skips synchronization.
                    try
                    {
                        repl.AddSubscription(AddOption.ExistingDatabase);
                    }
                    catch (SqlCeException)
                    {
                        //The database has its subscription from an earlier synchronization.
                    }
                }

                repl.Synchronize();
            }
            catch (Exception x)
            {
                // Any failure, including one in Synchronize, is shown in a message box and not
                // rethrown, so the method returns normally either way.
                clsErrors clsError = new clsErrors();
                clsError.ErrorTrace(x.Message);
                clsError = null;
            }
            finally
            {
                // Dispose runs on both the success and failure paths. repl is null only if the
                // constructor itself threw.
                if (repl != null)
                {
                    repl.Dispose();
                }
            }
        }
    }
}
