using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The programs keep their state in statics and the windows share one display: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// Runs window code as the program does, on a UI thread of its own, and answers the modal
	/// windows it opens: each new modal form is handed to the test's answer, and one the answer
	/// leaves alone is closed. What every modal window said is returned, message boxes as
	/// "caption: text" and other forms as "title".
	/// </summary>
	static class Gui
	{
		public static List<string> Run(Action body, Func<Form, bool> answer = null)
		{
			List<string> seen = new List<string>();
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				List<Form> handled = new List<Form>();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 100;
				timer.Tick += delegate
				{
					List<Form> forms = new List<Form>();
					foreach (Form form in Application.OpenForms)
						forms.Add(form);
					foreach (Form form in forms)
					{
						if (!form.Modal || handled.Contains(form))
							continue;
						handled.Add(form);
						string text = MessageText(form);
						seen.Add(text == null ? form.Text : form.Text + ": " + text);
						if (answer == null || !answer(form))
							form.Close();
					}
				};
				timer.Start();
				try
				{
					body();
				}
				catch (Exception ex)
				{
					error = ex;
				}
				timer.Stop();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if (!thread.Join(120000))
				throw new TimeoutException("The window code did not return: " + string.Join(" | ", seen));
			if (error != null)
				throw new Exception("The window code failed: " + error.Message, error);
			return seen;
		}

		/// <summary>The text of a message box, null for any other form.</summary>
		public static string MessageText(Form form)
		{
			FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return field == null ? null : (string)field.GetValue(form);
		}

		/// <summary>Answers a form as a click on its button of that text would.</summary>
		public static bool Click(Form form, string strButton)
		{
			Button button = Find<Button>(form, strButton);
			if (button == null)
				return false;
			button.PerformClick();
			return true;
		}

		public static T Find<T>(Control parent, string strText) where T : Control
		{
			foreach (Control control in parent.Controls)
			{
				if (control is T && (strText == null || control.Text == strText || control.Name == strText))
					return (T)control;
				T found = Find<T>(control, strText);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>A private member of the window program, for code that runs behind a check.</summary>
		public static object Call(object target, string strMethod, params object[] args)
		{
			Type type = target as Type ?? target.GetType();
			MethodInfo method = type.GetMethod(strMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
			try
			{
				return method.Invoke(target is Type ? null : target, args);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}
	}
}
