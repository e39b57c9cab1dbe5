/*
 * Names the icons for a tree of SQL Server objects: the server, its database list, a database,
 * then a folder member and an item member for each object kind.
 */
using System.Windows.Forms;

namespace SQLDBCompareCmd
{
    internal enum ItemIcon
    {
        /// <summary>
        /// Values run implicitly from 0 in declaration order, so inserting a member shifts every
        /// later value.
        /// </summary>
        SQL_SERVER_ICON,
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
        SQL_USERDEFFUNC_ICON
    }
}
