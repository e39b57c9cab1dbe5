using System;
using System.Drawing;

namespace SQLDBCompare
{
	/// <summary>
	/// Text colours of the object nodes in the database trees.
	/// </summary>
	public class FILE_COLOR
	{
		public static Color COLOR_DATABASE_FILE_CHECKEDIN = Color.Black;
	}
}
