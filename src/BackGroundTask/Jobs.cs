using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using QuaviNia.XTime.ScheduledTask.Exceptions;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// 作业
    /// </summary>
    public class Jobs : Entity<Guid>, ISoftDelete
    {
        /// <summary>
        /// 作业名称
        /// </summary>
        [MaxLength(200)]
        public string Title { get; set; }

        /// <summary>
        /// 模块编码
        /// 与模块定义编码关联，没有关联到模块导航属性。
        /// </summary>
        [MinLength(3)]
        [MaxLength(50)]
        public string ModuleCode { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500)]
        public string Synopsis { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// 作业状态
        /// </summary>
        public Enum.Status Status { get; set; }

        /// <summary>
        /// 程序集名称
        /// </summary>
        [MaxLength(500)]
        public string AssemblyName { get; private set; }

        /// <summary>
        /// 类型完整名称
        /// 用于确定调用哪个类进行作业的执行
        /// </summary>
        [MaxLength(500)]
        public string ClassName { get; private set; }

        /// <summary>
        /// 排序值
        /// </summary>
        public int Sort { get; private set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>

        public DateTime CreateDate { get; set; } = DateTime.Now;

        /// <summary>
        /// 领域模型构造函数，ORM的反射调用构造函数。
        /// </summary>
        protected Jobs()
        {
         
        }

        /// <summary>
        /// 创建作业领域模型
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="title">标题</param>
        /// <param name="moduleCode">模块编码</param>
        /// <param name="synopsis">简介</param>
        /// <param name="description">描述</param>
        /// <param name="status">状态</param>
        /// <param name="assemblyName">程序集名称</param>
        /// <param name="className">类型完整名称</param>
        /// <param name="sort">排序值</param>
        /// <exception cref="ParameterTypeErrorException">参数错误</exception>
        internal Jobs(
            Guid id, 
            string title, 
            string moduleCode,
            string synopsis,
            string description,
            Enum.Status status,
            string assemblyName, 
            string className,
            int sort)
            : base(id)
        {
            // Every property goes through its setter, so the rules are the same at creation and on
            // update. A blank title or module code throws here, and an undefined status throws
            // ParameterTypeErrorException.
            SetTitle(title);
            // Only null or whitespace is rejected. The MinLength(3) and MaxLength(50) attributes
            // are not checked here.
            SetModuleCode(moduleCode);
            // An over-long synopsis is shortened here instead of rejected.
            SetSynopsis(synopsis);
            SetDescription(description);
            SetStatus(status);
            // Assembly name and class name are stored without any check. They decide which type
            // runs for this job.
            SetAssemblyName(assemblyName);
            SetClassName(className);
            SetSort(sort);
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="title">标题</param>
        public Jobs SetTitle([MaxLength(200)] string title)
        {
            // Null, empty or whitespace titles throw. Length is not checked here, only declared by
            // the attribute.
            Check.NotNullOrWhiteSpace(title, nameof(title));

            Title = title;

            return this;
        }

        /// <summary>
        /// 设置模块编码
        /// </summary>
        /// <param name="moduleCode">模块编码</param>
        public Jobs SetModuleCode([MaxLength(200)] string moduleCode)
        {
            // Null, empty or whitespace codes throw.
            Check.NotNullOrWhiteSpace(moduleCode, nameof(moduleCode));

            ModuleCode = moduleCode;

            return this;
        }

        /// <summary>
        /// 设置简介
        /// </summary>
        /// <param name="synopsis">简介</param>
        public Jobs SetSynopsis(string synopsis)
        {
            // Null and empty values pass through unchanged, so Synopsis may be stored as null.
            if (!string.IsNullOrEmpty(synopsis))
            {
                // The cut-off is checked against 500, but the text is cut to 490. For example, 600
                // characters become 490, while exactly 500 characters stay as they are.
                if (synopsis.Length > 500)
                {
                    synopsis = synopsis.Substring(0, 490);
                }
            }

            Synopsis = synopsis;

            return this;
        }

        /// <summary>
        /// 设置描述
        /// </summary>
        /// <param name="description">描述</param>
        public Jobs SetDescription(string description)
        {
            // Nullable and unbounded, so any value, including null, is accepted.
            Description = description;

            return this;
        }

        /// <summary>
        /// 设置程序集名称
        /// </summary>
        /// <param name="assemblyName">程序集名称</param>
        public Jobs SetAssemblyName(string assemblyName)
        {
            AssemblyName = assemblyName;

            return this;
        }

        /// <summary>
        /// 设置类型完整名称
        /// </summary>
        /// <param name="className">类型完整名称</param>
        public Jobs SetClassName(string className)
        {
            ClassName = className;

            return this;
        }

        /// <summary>
        /// 设置作业状态
        /// </summary>
        /// <param name="status">作业状态</param>
        public Jobs SetStatus(Enum.Status status)
        {
            // Rejects integers cast to Status that have no named member, for example
            // (Enum.Status)99.
            if (!System.Enum.IsDefined(typeof(Enum.Status), status))
            {
                // Undefined values throw before Status changes, so the entity keeps its previous
                // state.
                throw new ParameterTypeErrorException(nameof(status));
            }

            Status = status;

            return this;
        }

        /// <summary>
        /// 设置排序值
        /// </summary>
        /// <param name="sort">排序值</param>
        public Jobs SetSort(int sort)
        {
            // Any integer is accepted, including negatives and duplicates across jobs.
            Sort = sort;

            return this;
        }
    }
}
