using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// 作业仓储
    /// </summary>
    public interface IJobsRepository : IRepository<Jobs, Guid>
    {
    }
}
