namespace SQLDBCompare
{
	/// <summary>
	/// Values are consecutive from zero: each member is the index of its image in the trees'
	/// image list, in the order InitializeCustomizedControls adds them; reordering or inserting
	/// shifts every icon.
	/// </summary>
	internal enum ItemIcon
	{
		SQL_SERVER_ICON  = 0,
		SQL_DATABASES_ICON,
		SQL_DATABASE_ICON,
		SQL_DIAGRAM_FOLDER_ICON,
		SQL_DIAGRAM_ICON,
		SQL_TABLE_FOLDER_ICON,
		SQL_TABLE_ICON,
		SQL_VIEW_FOLDER_ICON,
		SQL_VIEW_ICON,
		SQL_STOREDPROC_FOLDER_ICON,
		SQL_STOREDPROC_ICON,
		SQL_ROLE_FOLDER_ICON,
		SQL_ROLE_ICON,
		SQL_RULE_FOLDER_ICON,
		SQL_RULE_ICON,
		SQL_DEFAULT_FOLDER_ICON,
		SQL_DEFAULT_ICON,
		SQL_USERDEFDATA_FOLDER_ICON,
		SQL_USERDEFDATA_ICON,
		SQL_USERDEFFUNC_FOLDER_ICON,
		SQL_USERDEFFUNC_ICON,
	};
}
