namespace SQLDBCompare
{
	internal enum NodeType:int
	{
		/// <summary>
		/// Zero is the default for an unset field, so it must stay the "no node" value.
		/// </summary>
		NODE_TYPE_NONE = 0,

		// Values between type indicate which part of the VSS we're 
		// talking about. Useful for scripting, but not important when comparing.
		NODE_VSS_PROJECT_FOLDER,

		NODE_VSS_PROJ_TABLE,
		NODE_VSS_PROJ_STORED_PROC,
		NODE_VSS_PROJ_VIEW,
		NODE_VSS_PROJ_USER_DEF_FUNC,
		
		NODE_VSS_TABLE,
		NODE_VSS_VIEW,
		NODE_VSS_STORED_PROC,
		NODE_VSS_USER_DEF_FUNC,
		
		
		NODE_DATABASE_PROJ,
		NODE_DATABASE_TABLES,
		NODE_DATABASE_TABLE,
		NODE_DATABASE_VIEWS,
		NODE_DATABASE_VIEW,
		NODE_DATABASE_STORED_PROCS,
		NODE_DATABASE_STORED_PROC,
		NODE_DATABASE_USER_DEF_FUNCS,
		NODE_DATABASE_USER_DEF_FUNC,
		NODE_DATABASE_USER_DEF_DATA_TYPES,
		NODE_DATABASE_USER_DEF_DATA_TYPE,
		/// <summary>
		/// Sentinel past the last real kind; new kinds belong before it so range checks still cover
		/// them.
		/// </summary>
		NODE_TYPE_END
	};
}//end namepsace SQLDBCompare
