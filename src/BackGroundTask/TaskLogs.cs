using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// 任务日志
    /// </summary>
    public class TaskLogs : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// 租户模块引用了本模块，所以此处没有定义导航属性
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 任务Id
        /// </summary>
        public Guid TasksId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; set; }

        /// <summary>
        /// 执行时间
        /// </summary>
        public DateTime ExecuteTime { get; set; }

        /// <summary>
        /// 执行结果
        /// </summary>
        public string ExecuteResult { get; set; }

        /// <summary>
        /// 领域模型构造函数，ORM的反射调用构造函数。
        /// </summary>
        protected TaskLogs()
        {
        }

        /// <summary>
        /// 创建任务日志领域模型。
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="tasksId">任务Id</param>
        /// <param name="title">标题</param>
        /// <param name="executeTime">执行时间</param>
        /// <param name="executeResult">执行结果</param>
        public TaskLogs(Guid id, Guid tasksId, string title, DateTime executeTime, string executeResult)
               : base(id)
        {
            // TasksId is stored without checking that the task exists.
            SetTasksId(tasksId);
            // A blank title throws, so every log needs a title.
            SetTitle(title);
            SetExecuteTime(executeTime);
            // The result text has no length limit and may be null.
            SetExecuteResult(executeResult);
        }

        /// <summary>
        /// 设置标题。
        /// </summary>
        /// <param name="title">标题</param>
        public TaskLogs SetTitle([MaxLength(200)] string title)
        {
            // Rejects null, empty or whitespace titles.
            Check.NotNullOrWhiteSpace(title, nameof(title));

            Title = title;

            return this;
        }
        /// <summary>
        /// 设置任务Id
        /// </summary>
        /// <param name="tasksId">任务Id</param>
        public TaskLogs SetTasksId(Guid tasksId)
        {
            // Any Guid is accepted, including Guid.Empty.
            TasksId = tasksId;

            return this;
        }

        /// <summary>
        /// 设置执行结果
        /// </summary>
        /// <param name="executeResult">执行结果</param>
        public TaskLogs SetExecuteResult(string executeResult)
        {
            // Stored as given, with no length limit.
            ExecuteResult = executeResult;

            return this;
        }
        /// <summary>
        /// 设置执行时间
        /// </summary>
        /// <param name="executeTime">执行时间</param>
        public TaskLogs SetExecuteTime(DateTime executeTime)
        {
            // Stored as given; no time zone conversion takes place.
            ExecuteTime = executeTime;

            return this;
        }
    }
}
