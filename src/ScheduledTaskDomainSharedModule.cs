using Volo.Abp.Modularity;

namespace QuaviNia.XTime.ScheduledTask
{
    /// <summary>
    /// 定时任务模块的共享契约模块
    /// </summary>
    public class ScheduledTaskDomainSharedModule : AbpModule
    {
    }
}
