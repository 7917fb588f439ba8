/*
 * Builds and updates Tasks aggregates in memory for the caller to persist. CreateAsync fills the
 * entity with the current tenant, a new id from GuidGenerator and the Normal trigger state, and
 * leaves the job id empty until SetJobId confirms through the job repository that the job exists.
 * UpdateAsync changes only scheduling and descriptive fields; job, tenant, site, channel and
 * trigger state keep their values. SetJobId sets the job id only after that lookup succeeds.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.ScheduledTask.Exceptions;
using Quartz;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Manager
{
    /// <summary>
    /// 任务领域管理服务
    /// </summary>
    public class TasksManager : DomainService
    {
        private readonly ITaskGroupsRepository _taskGroupsRepository;
        /// <summary>
        /// Queried by SetJobId to confirm that a job id refers to a stored job.
        /// </summary>
        private readonly IJobsRepository _jobsRepository;

        public TasksManager(ITaskGroupsRepository taskGroupsRepository, IJobsRepository jobsRepository)
        {
            _taskGroupsRepository = taskGroupsRepository;
            _jobsRepository = jobsRepository;
        }

        /// <summary>
        /// 创建任务
        /// </summary>
        /// <param name="siteId">站点Id</param>
        /// <param name="channelId">频道Id</param>
        /// <param name="title">标题</param>
        /// <param name="groupId">任务组Id</param>
        /// <param name="jobId">作业Id</param>
        /// <param name="cron">cron表达式</param>
        /// <param name="synopsis">简介</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="triggerType">触发类型</param>
        /// <param name="repeatCount">执行次数</param>
        /// <param name="intervalSecond">执行间隔(秒)</param>
        /// <param name="jobParams">作业参数</param>
        /// <param name="sort">排序值</param>
        public async Task<Tasks> CreateAsync(
            Guid? siteId,
            Guid? channelId,
            string title,
            Guid groupId,
            Guid jobId,
            string cron,
            string synopsis,
            DateTime? beginTime,
            DateTime? endTime,
            TriggerType triggerType,
            int repeatCount,
            int intervalSecond,
            string jobParams,
            int sort)
        {
            // The tenant comes from the ambient tenant context rather than a parameter, so the
            // task belongs to whichever tenant is current during the call; with no current tenant,
            // TenantId is null.
            var model = new Tasks(
                GuidGenerator.Create(),
                CurrentTenant.Id,
                siteId,
                channelId,
                title,
                groupId,
                Guid.Empty,//在SetJobId方法中修改
                cron,
                synopsis,
                beginTime,
                endTime,
                triggerType,
                repeatCount,
                intervalSecond,
                TriggerState.Normal,
                jobParams,
                sort);

            // Runs after construction, so a missing job throws DataNotExistsErrorException before
            // any task is returned; the group id is passed through without a lookup.
            await SetJobId(model, jobId).ConfigureAwait(false);

            return model;

        }

        /// <summary>
        /// 更新任务
        /// </summary>
        /// <param name="tasks">任务</param>
        /// <param name="title">标题</param>
        /// <param name="groupId">任务组Id</param>
        /// <param name="cron">cron表达式</param>
        /// <param name="synopsis">简介</param>
        /// <param name="beginTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="triggerType">触发类型</param>
        /// <param name="repeatCount">执行次数</param>
        /// <param name="intervalSecond">执行间隔(秒)</param>
        /// <param name="jobParams">作业参数</param>
        /// <param name="sort">排序值</param>
        /// <exception cref="DataNotExistsErrorException">数据不存在</exception>
        public async Task<Tasks> UpdateAsync(
            Tasks tasks,
            string title,
            Guid groupId,
            string cron,
            string synopsis,
            DateTime? beginTime,
            DateTime? endTime,
            TriggerType triggerType,
            int repeatCount,
            int intervalSecond,
            string jobParams,
            int sort)
        {
            // A null task, such as a lookup that found nothing, is reported as data not existing.
            if (tasks == null)
            {
                throw new DataNotExistsErrorException(nameof(tasks));
            }

            // The setters run in this order on the live instance. A blank title or an undefined
            // trigger type throws after the earlier setters have already applied, so Synopsis is
            // changed even when SetTitle fails.
            tasks.SetSynopsis(synopsis)
                .SetTitle(title)
                .SetCron(cron)
                .SetGroupId(groupId)
                .SetBeginTime(beginTime)
                .SetEndTime(endTime)
                .SetTriggerType(triggerType)
                .SetRepeatCount(repeatCount)
                .SetIntervalSecond(intervalSecond)
                .SetJobParams(jobParams)
                .SetSort(sort);

            return tasks;
        }

        /// <summary>
        /// 设置作业Id
        /// </summary>
        /// <param name="tasks">任务</param>
        /// <param name="jobId">作业Id</param>
        /// <exception cref="DataNotExistsErrorException">数据不存在</exception>
        public async Task SetJobId([Required(ErrorMessage = "{0}不能为空。")] Tasks tasks, [Required(ErrorMessage = "{0}不能为空。")] Guid jobId)
        {
            // ABP's Check.NotNull throws ArgumentNullException for a null task before any query
            // runs.
            Check.NotNull(tasks, nameof(tasks));

            var job = await _jobsRepository.FirstOrDefaultAsync(x => x.Id == jobId).ConfigureAwait(false);

            if (job == null)
            {
                throw new DataNotExistsErrorException(nameof(job));
            }

            // Stores the id read back from the found job, which equals jobId; the setter is
            // internal, so callers outside this assembly must go through this check.
            tasks.JobId = job.Id;
        }
    }
}
