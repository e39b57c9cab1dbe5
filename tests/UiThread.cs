using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// Window tests run one at a time, each on its own STA thread as a program's UI thread; they
	/// need DISPLAY (an Xvfb).
	/// </summary>
	[CollectionDefinition("Windows Forms", DisableParallelization = true)]
	public class WindowsFormsCollection
	{
	}

	static class UiThread
	{
		public static void Run(ThreadStart body)
		{
			Exception failure = null;
			Thread thread = new Thread(delegate()
			{
				try { body(); }
				catch (Exception e) { failure = e; }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(60000), "the window test did not end");
			if (failure != null)
				throw new Exception("On the UI thread: " + failure.Message, failure);
		}

		/// <summary>
		/// The first control of type T in the form, searched depth first.
		/// </summary>
		public static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Shows the dialog modally; a dialog still open after 10 s is closed and the test fails.
		/// </summary>
		public static void ShowDialogWithin10s(Form form)
		{
			bool bTimedOut = false;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 10000;
			timer.Tick += delegate { bTimedOut = true; timer.Stop(); form.Close(); };
			timer.Start();
			form.ShowDialog();
			timer.Stop();
			Assert.False(bTimedOut, "the dialog did not close by itself");
		}
	}
}
