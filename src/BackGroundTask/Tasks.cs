/*
 * Describes one scheduled task as an auditable aggregate root. It holds a tenant, an optional site
 * and channel, its task group, the job it runs and the trigger settings: cron, begin and end
 * times, trigger type, repeat count and interval. The internal constructor fills most fields
 * through the same chainable setters that TasksManager.UpdateAsync calls later, so construction
 * and update share their checks. Only three setters reject input: a blank title, an undefined
 * trigger type or an undefined trigger state throws, and every other value is stored as given.
 * TasksManager.SetJobId assigns JobId after checking that the job exists.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using QuaviNia.XTime.ScheduledTask.Exceptions;
using Quartz;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// 任务
    /// </summary>
    public class Tasks : FullAuditedAggregateRoot<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// 租户模块引用了本模块，所以此处没有定义导航属性
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点Id
        /// 站点模块引用了本模块，所以此处没有定义导航属性
        /// </summary>
        public Guid? SiteId { get; set; }

        /// <summary>
        /// 频道Id
        /// </summary>
        public Guid? ChannelId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; private set; }

        /// <summary>
        /// 任务组Id
        /// </summary>
        public Guid GroupId { get; private set; }

        /// <summary>
        /// 作业Id
        /// </summary>
        public Guid JobId { get; internal set; }

        /// <summary>
        /// cron表达式
        /// </summary>
        [MaxLength(500)]
        public string Cron { get; private set; }

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; private set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginTime { get; private set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime { get; private set; }

        /// <summary>
        /// 触发器类型
        /// </summary>
        public TriggerType TriggerType { get; private set; }

        /// <summary>
        /// 执行次数
        /// </summary>
        public int RepeatCount { get; private set; }

        /// <summary>
        /// 执行间隔(秒)
        /// </summary>
        public int IntervalSecond { get; private set; }

        /// <summary>
        /// 任务状态Normal，Paused
        /// </summary>
        public TriggerState Status { get; private set; }

        /// <summary>
        /// 作业参数
        /// </summary>
        public string JobParams { get; private set; }

        /// <summary>
        /// 排序值
        /// </summary>
        public int Sort { get; private set; }

        /// <summary>
        /// 领域模型构造函数，ORM的反射调用构造函数。
        /// </summary>
        protected Tasks() { }

        /// <summary>
        /// 创建任务领域模型。
        /// </summary>
        internal Tasks(
            Guid id,
            Guid? tenantId,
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
            TriggerState status,
            string jobParams,
            int sort) : base(id)
        {
          
            // Site, channel and tenant ids are stored directly, and each may be null.
            SiteId=siteId;
            ChannelId = channelId;

            TenantId = tenantId;
            SetTitle(title);
            SetGroupId(groupId);
            // Assigned without any lookup; TasksManager passes Guid.Empty here and replaces it
            // through SetJobId.
            JobId = jobId;
            SetCron(cron);
            SetSynopsis(synopsis);
            SetBeginTime(beginTime);
            SetEndTime(endTime);
            SetTriggerType(triggerType);
            SetRepeatCount(repeatCount);
            SetIntervalSecond(intervalSecond);
            // TasksManager passes TriggerState.Normal at creation; after that, SetStatus is the
            // only method that changes it.
            SetStatus(status);
            SetJobParams(jobParams);
            SetSort(sort);
        }

        /// <summary>
        /// 设置简介
        /// </summary>
        /// <param name="synopsis">简介</param>
        public Tasks SetSynopsis([MaxLength(500)] string synopsis)
        {
            // The length attribute on the parameter is not checked in this body; any string,
            // including null, is stored.
            Synopsis = synopsis;
            return this;
        }

        /// <summary>
        /// 设置cron表达式
        /// </summary>
        /// <param name="cron">cron表达式</param>
        public Tasks SetCron([MaxLength(500)] string cron)
        {
            // The cron text is stored without being parsed, so an invalid expression is accepted
            // here.
            Cron = cron;
            return this;
        }

        /// <summary>
        /// 设置标题。
        /// </summary>
        /// <param name="title">标题</param>
        public Tasks SetTitle([MaxLength(200)] string title)
        {
            // ABP's Check.NotNullOrWhiteSpace throws ArgumentException for a null or empty title
            // or one of only spaces, such as "  ".
            Check.NotNullOrWhiteSpace(title, nameof(title));

            Title = title;

            return this;
        }
        /// <summary>
        /// 设置任务组Id
        /// </summary>
        /// <param name="groupId">任务组Id</param>
        public Tasks SetGroupId(Guid groupId)
        {
            // The group is not looked up here or in TasksManager; any Guid, even Guid.Empty, is
            // accepted.
            GroupId = groupId;

            return this;
        }
        /// <summary>
        /// 设置开始时间
        /// </summary>
        /// <param name="beginTime">开始时间</param>
        public Tasks SetBeginTime(DateTime? beginTime)
        {
            // Null means no begin time. The value is not compared with EndTime, so an end time
            // earlier than the begin time is kept.
            BeginTime = beginTime;

            return this;
        }

        /// <summary>
        /// 设置结束时间
        /// </summary>
        /// <param name="endTime">结束时间</param>
        public Tasks SetEndTime(DateTime? endTime)
        {
            EndTime = endTime;

            return this;
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="status">状态</param>
        /// <exception cref="ParameterValueErrorException">参数值错误，值不在取值范围内</exception>
        public Tasks SetStatus(TriggerState status)
        {
            // Enum.IsDefined checks the exact numeric value, so a cast such as (TriggerState)99
            // throws ParameterValueErrorException.
            if (!System.Enum.IsDefined(typeof(TriggerState), status))
            {
                throw new ParameterValueErrorException(nameof(status));
            }

            Status = status;

            return this;
        }

        /// <summary>
        /// 设置触发器类型
        /// </summary>
        /// <param name="triggerType">触发器类型</param>
        /// <exception cref="ParameterValueErrorException">参数值错误，值不在取值范围内</exception>
        public Tasks SetTriggerType(TriggerType triggerType)
        {
            // Applies the same defined-value check as SetStatus, this time to the trigger type.
            if (!System.Enum.IsDefined(typeof(TriggerType), triggerType))
            {
                throw new ParameterValueErrorException(nameof(triggerType));
            }

            TriggerType = triggerType;

            return this;
        }

        /// <summary>
        /// 设置执行次数
        /// </summary>
        /// <param name="repeatCount">执行次数</param>
        public Tasks SetRepeatCount(int repeatCount)
        {
            // Any int is stored as given, including zero and negative values.
            RepeatCount = repeatCount;
            return this;
        }

        /// <summary>
        /// 设置执行间隔
        /// </summary>
        /// <param name="intervalSecond">执行间隔</param>
        public Tasks SetIntervalSecond(int intervalSecond)
        {
            // Counted in seconds and stored without a range check, so zero or negative values are
            // kept.
            IntervalSecond = intervalSecond;

            return this;
        }

        /// <summary>
        /// 设置作业参数
        /// </summary>
        /// <param name="jobParams">作业参数</param>
        public Tasks SetJobParams(string jobParams)
        {
            // Stored as an opaque string; its format is not checked here.
            JobParams = jobParams;

            return this;
        }
        /// <summary>
        /// 设置排序值
        /// </summary>
        /// <param name="sort">排序值</param>
        public Tasks SetSort(int sort)
        {
            // A plain ordering value, stored as given; like the other setters it returns this so
            // calls can be chained.
            Sort = sort;

            return this;
        }
    }
}
