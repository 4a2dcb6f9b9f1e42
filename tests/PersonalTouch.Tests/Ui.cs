using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PersonalTouch.Tests
{
	// Drives the program's own forms as a user would, on the test's thread: each test starts in a new
	// working directory with the program's singletons reset; a message box is read, answered and closed.
	public class Ui : IDisposable
	{
		/// <summary>
		/// Holds the text of each message box, in the order shown.
		/// </summary>
		public readonly List<string> Messages = new List<string>();
		/// <summary>
		/// Set on every box. Yes by default, so confirmations go ahead.
		/// </summary>
		public DialogResult Answer = DialogResult.Yes;
		/// <summary>
		/// A Forms timer ticks on this thread, including inside a message box's own loop. That is
		/// how it reaches boxes shown while a click is running.
		/// </summary>
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
		private readonly string dir = Path.Combine(Path.GetTempPath(), "ptouch-" + Guid.NewGuid().ToString("N"));

		public Ui()
		{
			Directory.CreateDirectory(dir);
			// The program uses PTouch.sdf in the current directory, so each test gets a new
			// database.
			Directory.SetCurrentDirectory(dir);
			// Clears singletons left by an earlier test before this one starts.
			Restart();
			timer.Tick += delegate
			{
				// Message boxes are found by type name. ToList is used because answering them
				// changes OpenForms.
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
				{
					Messages.Add((string)Get(box, "msgbox_text"));
					box.DialogResult = Answer;
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Stop();
			Restart();
			// Leaves the directory before deleting it.
			Directory.SetCurrentDirectory(Path.GetTempPath());
			Directory.Delete(dir, true);
		}

		// As if the program were started anew in the same directory: no form open, no singleton made.
		public static void Restart()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				form.Dispose();
			}
			foreach (Type type in typeof(Personal_Touch.frmMain).Assembly.GetTypes())
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					// Constants, readonly fields and fields of open generic types are skipped.
					// Value types go back to their default.
					if (!field.IsLiteral && !field.IsInitOnly && !type.ContainsGenericParameters)
					{
						field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
					}
				}
			}
		}

		public static object Get(object target, string name)
		{
			// Walks the base types because GetField doesn't return a base class's private fields.
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
				{
					return field.GetValue(target);
				}
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		public static T Get<T>(object target, string name)
		{
			return (T)Get(target, name);
		}

		// Clicks a menu item or a control of the form, then lets the program paint and settle.
		public static void Click(object form, string name)
		{
			object item = Get(form, name);
			if (item is MenuItem)
			{
				((MenuItem)item).PerformClick();
			}
			else
			{
				// OnClick is protected. Invoking it runs the control's own click handling, so a
				// radio button or check box also changes state.
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { EventArgs.Empty });
			}
			Pump();
		}

		public static void Type(object form, string name, string text)
		{
			Get<Control>(form, name).Text = text;
		}

		public static void Pump()
		{
			// Four rounds of refresh and DoEvents, 10 ms apart, let handlers run whatever they
			// posted in the round before.
			for (int i = 0; i < 4; i++)
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
				{
					form.Refresh();
				}
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public static T Open<T>() where T : Form
		{
			// Throws unless exactly one form of this type is open.
			return Application.OpenForms.OfType<T>().Single();
		}

		// The main window as the program starts it, with one of its windows opened from it.
		public static Personal_Touch.frmMain Start(string radio = null)
		{
			Personal_Touch.frmMain main = new Personal_Touch.frmMain();
			main.Show();
			Pump();
			if (radio != null)
			{
				Click(main, radio);
			}
			return main;
		}

		public static DataTable Query(string sql, string database = "PTouch.sdf")
		{
			SqlCeConnection conn = new SqlCeConnection("Data Source = " + database);
			conn.Open();
			SqlCeCommand cmd = conn.CreateCommand();
			cmd.CommandText = sql;
			SqlCeDataAdapter adapter = new SqlCeDataAdapter();
			adapter.SelectCommand = cmd;
			DataSet set = new DataSet();
			adapter.Fill(set, "Result");
			conn.Close();
			return set.Tables["Result"];
		}

		public static void Execute(string sql, string database = "PTouch.sdf")
		{
			SqlCeConnection conn = new SqlCeConnection("Data Source = " + database);
			conn.Open();
			SqlCeCommand cmd = conn.CreateCommand();
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			conn.Close();
		}
	}
}
