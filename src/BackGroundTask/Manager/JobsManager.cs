/*
 * Builds and edits Jobs entities in memory without touching storage: CreateAsync takes a new id
 * from the domain service's GuidGenerator and passes every value to the Jobs constructor, while
 * UpdateAsync applies the same values through the entity's chained setters. Callers persist the
 * returned instance themselves. Both paths share the entity's rules: title and module code must be
 * non-blank, status must be a defined value, and a synopsis longer than 500 characters is cut to
 * its first 490, so a 600-character synopsis is stored as 490.
 */
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.ScheduledTask.Exceptions;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Manager
{
    /// <summary>
    /// 作业领域管理服务
    /// </summary>
    public class JobsManager : DomainService
    {
        public JobsManager()
        {
        }

        /// <summary>
        /// 创建作业
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="moduleCode">模块编码</param>
        /// <param name="synopsis">简介</param>
        /// <param name="description">描述</param>
        /// <param name="status">状态</param>
        /// <param name="assemblyName">程序集名称</param>
        /// <param name="className">类型完整名称</param>
        /// <param name="sort">排序值</param>
        public async Task<Jobs> CreateAsync(
            string title,
            string moduleCode,
            string synopsis,
            string description,
            Enum.Status status,
            string assemblyName,
            string className,
            int sort)
        {
            // The constructor is internal, so code outside this assembly creates jobs through this
            // method; it throws if title or module code is blank or status is undefined.
            var model = new Jobs(
                GuidGenerator.Create(),
                title,
                moduleCode,
                synopsis,
                description,
                status,
                assemblyName,
                className,
                sort);

            return model;
        }

        /// <summary>
        /// 更新作业
        /// </summary>
        /// <param name="jobs">作业</param>
        /// <param name="title">标题</param>
        /// <param name="moduleCode">模块编码</param>
        /// <param name="status">状态</param>
        /// <param name="synopsis">简介</param>
        /// <param name="description">描述</param>
        /// <param name="assemblyName">程序集名称</param>
        /// <param name="className">类型完整名称</param>
        /// <param name="sort">排序值</param>
        /// <exception cref="DataNotExistsErrorException">数据不存在</exception>
        public async Task<Jobs> UpdateAsync(
            Jobs jobs,
            string title,
            string moduleCode,
            string synopsis,
            string description,
            Enum.Status status,
            string assemblyName,
            string className,
            int sort)
        {
            // A null job, such as a repository lookup that found nothing, is reported as a
            // not-exists error rather than a null reference.
            if (jobs == null)
            {
                throw new DataNotExistsErrorException(nameof(jobs));
            }

            // Each setter returns the same instance, so the chain changes jobs in place; a blank
            // title throws after status and synopsis have already been changed.
            jobs.SetStatus(status)
                .SetSynopsis(synopsis)
                .SetTitle(title)
                .SetStatus(status)
                .SetSort(sort)
                .SetModuleCode(moduleCode)
                .SetDescription(description)
                .SetAssemblyName(assemblyName)
                .SetClassName(className);

            return jobs;
        }
    }
}
