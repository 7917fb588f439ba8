using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.ScheduledTask.Exceptions;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Manager
{
    /// <summary>
    /// 任务日志领域管理服务
    /// </summary>
    public class TaskLogsManager : DomainService
    {
        private readonly ITaskGroupsRepository _taskGroupsRepository;

        public TaskLogsManager(ITaskGroupsRepository taskGroupsRepository)
        {
            _taskGroupsRepository = taskGroupsRepository;

        }

        /// <summary>
        /// 创建任务日志
        /// </summary>
        /// <param name="tasksId">任务Id</param>
        /// <param name="title">标题</param>
        /// <param name="executeTime">执行时间</param>
        /// <param name="executeResult">执行结果</param>
        public async Task<TaskLogs> CreateAsync(Guid tasksId, string title, DateTime executeTime, string executeResult)
        {
            // The log is built in memory only; the caller persists it. It takes the current tenant, as
            // a task does, so that its tenant sees it.
            var model = new TaskLogs(GuidGenerator.Create(), tasksId, title, executeTime, executeResult);
            model.TenantId = CurrentTenant.Id;

            return model;
        }

        /// <summary>
        /// 更新任务日志
        /// </summary>
        /// <param name="taskLogs">任务日志</param>
        /// <param name="title">标题</param>
        /// <param name="executeTime">执行时间</param>
        /// <param name="executeResult">执行结果</param>
        /// <exception cref="DataNotExistsErrorException">数据不存在</exception>
        public async Task<TaskLogs> UpdateAsync(TaskLogs taskLogs, string title, DateTime executeTime, string executeResult)
        {
            // A null log throws instead of causing a null reference below.
            if (taskLogs == null)
            {
                throw new DataNotExistsErrorException(nameof(taskLogs));
            }

            // A blank title throws before the result and time are changed.
            taskLogs.SetTitle(title).SetExecuteResult(executeResult).SetExecuteTime(executeTime);

            return taskLogs;
        }

    }
}
