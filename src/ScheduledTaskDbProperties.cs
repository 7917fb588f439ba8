/*
 * Holds the connection string name and a settable table prefix and schema, which default to
 * "ScheduledTask" and null.
 */
namespace QuaviNia.XTime.ScheduledTask
{
    public static class ScheduledTaskDbProperties
    {
        public const string ConnectionStringName = "ScheduledTask";

        public static string DbTablePrefix { get; set; } = "ScheduledTask";

        public static string DbSchema { get; set; } = null;
    }
}
