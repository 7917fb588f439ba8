using System;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore
{
    /// <summary>
    /// 作业仓储
    /// </summary>
    public class EfCoreJobsRepository(ScheduledTaskDbContext dbContext)
        : EfCoreRepository<ScheduledTaskDbContext, Jobs, Guid>(dbContext), IJobsRepository
    {
    }
}
