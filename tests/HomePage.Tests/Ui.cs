using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HomePage.Tests
{
	/// <summary>
	/// Drives the program's forms as a user would: waits for a form to be shown, then types into
	/// its boxes and clicks its buttons.
	/// </summary>
	public static class Ui
	{
		public static IO objIO;
		public static Globals objGlobals;
		private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		/// <summary>
		/// All forms live on one thread, as in the program: Mono's windows answer only to the
		/// message queue of the thread that made them.
		/// </summary>
		static Ui()
		{
			Thread thread = new Thread(delegate()
			{
				foreach (Action act in work.GetConsumingEnumerable())
					act();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <summary>Runs a test's steps on the forms' thread.</summary>
		public static void Run(Action act)
		{
			Exception error = null;
			ManualResetEvent done = new ManualResetEvent(false);
			work.Add(delegate
			{
				try
				{
					act();
				}
				catch (Exception e)
				{
					error = e;
				}
				done.Set();
			});
			done.WaitOne();
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>Starts from a clean data file, registry key and images folder.</summary>
		public static void Reset()
		{
			objIO = new IO();
			objGlobals = Globals.Instance;
			foreach (string strFile in new string[] { StubLog(), objIO.DataFileName(), objIO.DataFilePath() + "Website.txt", objIO.DataFilePath() + "Website.htm" })
				File.Delete(strFile);
			if (Directory.Exists(objIO.ImageFilePath()))
				foreach (string strFile in Directory.GetFiles(objIO.ImageFilePath()))
					File.Delete(strFile);
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\Dormelix\OpenSesame", false);
			RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"Software\Dormelix\OpenSesame");
			regkey.SetValue("FirstTimeYN", "N");
			regkey.Close();
			objGlobals.LoginHandled = false;
			// Takes the quit messages that a logout in an earlier test left behind.
			for (int i = 0; i < 3 && !Wait(); i++)
			{
			}
			foreach (System.Windows.Forms.Timer timer in timers)
				timer.Stop();
			timers.Clear();
			// A new process has a floating window that has not been shown yet.
			objGlobals.objFrmFloatingLoginPassword.Dispose();
			objGlobals.objFrmFloatingLoginPassword = new frmFloatingLoginPassword();
			// A new process has had no idle time: an earlier test's idle time must not log this one out.
			objGlobals.UpdateLastAction();
		}

		private static readonly List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();

		// Forms that a test has used stay referenced: Mono's finalizers of old forms' image lists
		// must not run in the middle of a later test.
		private static readonly List<Form> kept = new List<Form>();

		/// <summary>Runs act on each visible form of that type name that is shown, up to intCount forms.</summary>
		public static void WhenShown(string strTypeName, Action<Form> act, int intCount = 1)
		{
			// A form already open is not the one awaited.
			List<Form> done = new List<Form>();
			foreach (Form frm in Application.OpenForms)
				done.Add(frm);
			int intFound = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timers.Add(timer);
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form frm in Application.OpenForms)
					if (frm.GetType().Name == strTypeName && frm.Visible && !done.Contains(frm))
					{
						done.Add(frm);
						kept.Add(frm);
						if (++intFound == intCount)
							timer.Stop();
						act(frm);
						return;
					}
			};
			timer.Start();
		}

		/// <summary>Answers the next intCount message boxes with the result and keeps their text.</summary>
		public static List<string> Answer(DialogResult result, List<string> messages = null, int intCount = 1)
		{
			messages = messages ?? new List<string>();
			WhenShown("MessageBoxForm", delegate(Form frm)
			{
				messages.Add((string) Get(frm, "msgbox_text"));
				frm.DialogResult = result;
			}, intCount);
			return messages;
		}

		/// <summary>
		/// Runs the message loop for half a second; false when a quit message left behind ended it
		/// at once.
		/// </summary>
		public static bool Wait()
		{
			bool blnTimedOut = false;
			Form frmWait = new Form();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timers.Add(timer);
			timer.Interval = 500;
			timer.Tick += delegate
			{
				timer.Stop();
				blnTimedOut = true;
				if (!frmWait.IsDisposed)
					frmWait.Close();
			};
			timer.Start();
			frmWait.ShowDialog();
			frmWait.Dispose();
			return blnTimedOut;
		}

		/// <summary>Starts the program through Init.Main; act runs on the home page, then closes it.</summary>
		public static void Start(Action<frmHomePage> act)
		{
			bool blnActed = false;
			WhenShown("frmHomePage", delegate(Form frm)
			{
				blnActed = true;
				act((frmHomePage) frm);
				if (!frm.IsDisposed)
					frm.Close();
			});
			// A quit message that a logout left behind ends the first try at once.
			for (int i = 0; i < 2 && !blnActed; i++)
				typeof(Init).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}

		private static string StubLog()
		{
			string strLog = Environment.GetEnvironmentVariable("HOMEPAGE_STUB_LOG");
			return String.IsNullOrEmpty(strLog) ? "/tmp/homepage-stubs.log" : strLog;
		}

		/// <summary>Whether a stand-in in stubs/ has logged the line, waiting up to 5 seconds.</summary>
		public static bool Logged(string strLine)
		{
			string strLog = StubLog();
			for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(100))
				if (File.Exists(strLog) && File.ReadAllText(strLog).Contains(strLine + "\n"))
					return true;
			return false;
		}

		public static object Get(object obj, string strName)
		{
			for (Type type = obj.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null)
					return field.GetValue(obj);
			}
			throw new MissingFieldException(strName);
		}

		public static void Type(Form frm, string strName, string strText)
		{
			((Control) Get(frm, strName)).Text = strText;
		}

		public static void Click(Form frm, string strName)
		{
			((Button) Get(frm, strName)).PerformClick();
		}

		public static void Invoke(object obj, string strName, params object[] args)
		{
			obj.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
		}

		/// <summary>Sends a key to the website list, as its KeyDown handler gets it.</summary>
		public static void Key(frmHomePage frm, Keys keys)
		{
			Invoke(frm, "lvLinks_KeyDown", Get(frm, "lvLinks"), new KeyEventArgs(keys));
		}

		/// <summary>The item texts of a list view: the home page's icons unless another list is named.</summary>
		public static List<string> Icons(Form frm, string strList = "lvLinks")
		{
			List<string> names = new List<string>();
			foreach (ListViewItem item in ((ListView) Get(frm, strList)).Items)
				names.Add(item.Text);
			return names;
		}

		public static void Select(Form frm, string strName, string strList = "lvLinks")
		{
			foreach (ListViewItem item in ((ListView) Get(frm, strList)).Items)
				item.Selected = (item.Text == strName);
		}
	}
}
