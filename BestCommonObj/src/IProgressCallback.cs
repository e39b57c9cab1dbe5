/*
 * Contract for reporting progress across a numeric range, with text, title and steps.
 */
namespace BestCommonObj
{
	public interface IProgressCallback
    {
		void Begin(int minimum, int maximum);
		void SetText(string text);
		void SetTitle(string strTitle);
		void StepTo(int val);
		void Increment(int val);
		void End();
	}
}
