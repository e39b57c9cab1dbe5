namespace SQLDBCompare
{
	/// <summary>
	/// Indicates the project between two-project comparisons.
	/// </summary>
	internal enum ProjectType:int
	{
		SQL_NONE = 0,
		SQL_TABLES,
		SQL_STORED_PROCS,
		SQL_VIEWS,
		SQL_UDFS,
		/// <summary>
		/// The TWO variants mark comparisons between two projects of that object kind.
		/// </summary>
		SQL_TWO_TABLES,
		SQL_TWO_STORED_PROCS,
		SQL_TWO_VIEWS,
		SQL_TWO_UDFS,
		SQL_ALL
	};
}
