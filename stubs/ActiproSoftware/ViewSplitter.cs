// Stand-in for the splitter types of the vendor's UI library: only the enum the callers name.
namespace ActiproSoftware.WinUICore.ViewSplitter
{
	public enum UIViewSplitterType
	{
		Native
	}
}
