using System;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore
{
    /// <summary>
    /// 任务组仓储
    /// </summary>
    public class EfCoreTaskGroupsRepository(ScheduledTaskDbContext dbContext)
        : EfCoreRepository<ScheduledTaskDbContext, TaskGroups, Guid>(dbContext), ITaskGroupsRepository
    {
    }
}
