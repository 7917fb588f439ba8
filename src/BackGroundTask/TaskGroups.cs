using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.ScheduledTask.Exceptions;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// 任务组
    /// </summary>
    public class TaskGroups : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户Id
        /// 租户模块引用了本模块，所以此处没有定义导航属性
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; private set; }

        /// <summary>
        /// 编码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; }

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; private set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Enum.Status Status { get; set; }

        /// <summary>
        /// 排序值
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 领域模型构造函数，ORM的反射调用构造函数。
        /// </summary>
        protected TaskGroups() { }

        /// <summary>
        /// 创建作业分组领域模型。
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="title">标题</param>
        /// <param name="code">编码</param>
        /// <param name="synopsis">简介</param>
        /// <param name="status">状态</param>
        /// <param name="sort">排序</param>
        /// <exception cref="ParameterValueErrorException">值不在范围中</exception>
        public TaskGroups(Guid id, string title, string code, string synopsis, Enum.Status status, int sort)
               : base(id)
        {
            // Code is assigned directly and is not checked for uniqueness.
            // TaskGroupsManager.SetCode is the path that enforces unique codes.
            SetTitle(title);
            // The internal setter lets the manager replace this value after checking it against
            // the repository.
            Code = code;
            SetSynopsis(synopsis);
            SetStatus(status);
            SetSort(sort);
        }

        /// <summary>
        /// 设置标题。
        /// </summary>
        /// <param name="title">标题</param>
        public TaskGroups SetTitle([MaxLength(200)] string title)
        {
            // Rejects null, empty or whitespace titles.
            Check.NotNullOrWhiteSpace(title, nameof(title));

            Title = title;

            return this;
        }
        /// <summary>
        /// 设置简介
        /// </summary>
        /// <param name="synopsis">简介</param>
        public TaskGroups SetSynopsis([MaxLength(500)] string synopsis)
        {
            // Stored as given; null is allowed and length is not checked here.
            Synopsis = synopsis;

            return this;
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="status">状态</param>
        /// <exception cref="ParameterValueErrorException">参数值错误，值不在取值范围内</exception>
        public TaskGroups SetStatus(Enum.Status status)
        {
            // Undefined enum values throw ParameterValueErrorException, and Status stays
            // unchanged.
            if (!System.Enum.IsDefined(typeof(Enum.Status), status))
            {
                throw new ParameterValueErrorException(nameof(status));
            }

            Status = status;

            return this;
        }
        /// <summary>
        /// 设置排序值
        /// </summary>
        /// <param name="sort">排序值</param>
        public TaskGroups SetSort(int sort)
        {
            // Any integer is accepted.
            Sort = sort;

            return this;
        }
    }
}
