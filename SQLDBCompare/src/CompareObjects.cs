using System;

namespace SQLDBCompare
{
	/// <summary>
	/// One compared pair, kept in the Tag of a row of the compare list. obj1 and obj2 are the
	/// SQL-DMO objects of each side (null where the object exists on one side only); nObjectType
	/// is their NodeType: a table, view, stored procedure or user defined function.
	/// </summary>
	public class CompareObjects
	{
		public object obj1 = null;
		public object obj2 = null;
		public int nObjectType = 0;
	}
}
