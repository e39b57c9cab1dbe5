using System.Threading;
using System.Windows.Forms;
using BestCommonObj;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// The progress window as the compare and copy jobs use it: the worker is queued before
	/// ShowDialog, drives the window through IProgressCallback and ends it.
	/// </summary>
	[Collection("Windows Forms")]
	public class ProgressWindowTests
	{
		[Fact]
		public void WorkerDrivesTheWindowAndEndClosesIt()
		{
			UiThread.Run(delegate
			{
				ProgressWindow pWindow = new ProgressWindow();
				pWindow.Text = "Query databases...";
				ThreadPool.QueueUserWorkItem(delegate(object status)
				{
					IProgressCallback progress = status as IProgressCallback;
					progress.Begin(0, 100);
					progress.SetText("Query database A...");
					progress.StepTo(50);
					// The rest comes while the dialog is up.
					while (!pWindow.IsHandleCreated)
						Thread.Sleep(10);
					Thread.Sleep(200);
					progress.SetText("Query database B...");
					progress.StepTo(100);
					progress.End();
				}, pWindow);
				UiThread.ShowDialogWithin10s(pWindow);

				Assert.Equal("Query database B...", UiThread.Find<Label>(pWindow).Text);
				Assert.Equal(100, UiThread.Find<ProgressBar>(pWindow).Value);
			});
		}

		[Fact]
		public void EndBeforeTheWindowIsShownStillClosesIt()
		{
			UiThread.Run(delegate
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
				UiThread.ShowDialogWithin10s(pWindow);
			});
		}
	}
}
