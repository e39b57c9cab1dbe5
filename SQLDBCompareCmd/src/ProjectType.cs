/*
 * Enumerates project kinds for each SQL object category; SQL_NONE has value 0, so it is the
 * default.
 */
namespace SQLDBCompareCmd
{
    enum ProjectType
    {
        SQL_NONE,
        SQL_TABLES,
        SQL_STORED_PROCS,
        SQL_VIEWS,
        SQL_UDFS,
        SQL_TWO_TABLES,
        SQL_TWO_STORED_PROCS,
        SQL_TWO_VIEWS,
        SQL_TWO_UDFS,
        SQL_ALL
    }
}
