using System.Threading;
using System.Windows.Forms;
using BestCommonObj;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// The progress window as the compare and copy jobs use it: the worker is queued before
	/// ShowDialog, drives the window through IProgressCallback and ends it. The window is left
	/// to the worker: only End may close it.
	/// </summary>
	public class ProgressWindowTests
	{
		static bool LeaveItOpen(Form form)
		{
			return form is ProgressWindow;
		}

		[Fact]
		public void WorkerDrivesTheWindowAndEndClosesIt()
		{
			ProgressWindow pWindow = null;
			Gui.Run(delegate
			{
				pWindow = new ProgressWindow();
				pWindow.Text = "Query databases...";
				ThreadPool.QueueUserWorkItem(delegate(object status)
				{
					IProgressCallback progress = status as IProgressCallback;
					progress.Begin(0, 100);
					progress.SetText("Query database A...");
					progress.StepTo(50);
					// The rest comes while the dialog is up.
					while (!pWindow.Visible)
						Thread.Sleep(10);
					progress.SetText("Query database B...");
					progress.StepTo(100);
					progress.End();
				}, pWindow);
				pWindow.ShowDialog();
			}, LeaveItOpen);

			Assert.Equal("Query database B...", Gui.Find<Label>(pWindow, null).Text);
			Assert.Equal(100, Gui.Find<ProgressBar>(pWindow, null).Value);
		}

		[Fact]
		public void EndBeforeTheWindowIsShownStillClosesIt()
		{
			Gui.Run(delegate
			{
				ProgressWindow pWindow = new ProgressWindow();
				Thread worker = new Thread(delegate()
				{
					IProgressCallback progress = pWindow;
					progress.Begin(0, 100);
					progress.StepTo(100);
					progress.End();
				});
				worker.Start();
				worker.Join();
				Assert.False(pWindow.IsHandleCreated);
				pWindow.ShowDialog();
			}, LeaveItOpen);
		}
	}
}
