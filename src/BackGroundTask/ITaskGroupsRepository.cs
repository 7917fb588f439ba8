using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// 任务组仓储
    /// </summary>
    public interface ITaskGroupsRepository : IRepository<TaskGroups, Guid>
    {
    }
}
