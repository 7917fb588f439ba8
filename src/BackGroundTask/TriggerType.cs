namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// 简单触发器，按执行次数和执行间隔(秒)执行
        /// </summary>
        Simple = 0,

        /// <summary>
        /// Cron触发器，按cron表达式执行
        /// </summary>
        Cron = 1
    }
}
