using System;

namespace SQLDBCompare
{
	/// <summary>
	/// One compared pair, kept in the Tag of a row of the compare list. obj1 and obj2 are the
	/// SQL-DMO objects of each side (null where the object exists on one side only); nObjectType
	/// is the node type: 12 table, 14 view, 16 stored procedure, 18 user defined function.
	/// </summary>
	public class CompareObjects
	{
		public object obj1 = null;
		public object obj2 = null;
		public int nObjectType = 0;
	}
}
