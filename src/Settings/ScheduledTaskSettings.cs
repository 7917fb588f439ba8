/*
 * Holds the group name constant for this module's settings.
 */
namespace QuaviNia.XTime.ScheduledTask.Settings
{
    public static class ScheduledTaskSettings
    {
        public const string GroupName = "ScheduledTask";
    }
}
