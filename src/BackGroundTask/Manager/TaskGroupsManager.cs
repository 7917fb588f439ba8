/*
 * Creates and updates task groups while keeping their codes unique. CreateAsync and UpdateAsync
 * both pass the code through SetCode, which asks the task group repository for a group that
 * already holds that trimmed code before assigning it. Entities are returned unsaved, so the
 * caller persists them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.ScheduledTask.Exceptions;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Manager
{
    /// <summary>
    /// 任务组领域管理服务
    /// </summary>
    public class TaskGroupsManager : DomainService
    {
        /// <summary>
        /// Read by SetCode to find an existing group with the same code.
        /// </summary>
        private readonly ITaskGroupsRepository _taskGroupsRepository;
       

        public TaskGroupsManager(ITaskGroupsRepository taskGroupsRepository)
        {
            _taskGroupsRepository = taskGroupsRepository;
          
        }

        /// <summary>
        /// 创建任务组
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="code">编码</param>
        /// <param name="synopsis">简介</param>
        /// <param name="status">状态</param>
        /// <param name="sort">排序值</param>
        public async Task<TaskGroups> CreateAsync(string title, string code, string synopsis, Enum.Status status, int sort)
        {
            // The group starts with an empty code, so SetCode treats it as new and rejects any
            // existing match.
            var model = new TaskGroups(GuidGenerator.Create(), title, string.Empty, synopsis, status, sort);

            await SetCode(model, code).ConfigureAwait(false);

            return model;

        }

        /// <summary>
        /// 更新任务组
        /// </summary>
        /// <param name="taskGroups">任务组</param>
        /// <param name="title">标题</param>
        /// <param name="code">编码</param>
        /// <param name="synopsis">简介</param>
        /// <param name="status">状态</param>
        /// <param name="sort">排序值</param>
        /// <exception cref="DataNotExistsErrorException">数据不存在</exception>
        public async Task<TaskGroups> UpdateAsync(TaskGroups taskGroups, string title, string code, string synopsis, Enum.Status status, int sort)
        {
            if (taskGroups == null)
            {
                throw new DataNotExistsErrorException(nameof(taskGroups));
            }

            // The uniqueness check runs before the other setters, so a taken code throws while the
            // group is still unchanged.
            await SetCode(taskGroups, code).ConfigureAwait(false);
            taskGroups.SetStatus(status)
                .SetSort(sort)
                .SetSynopsis(synopsis)
                .SetTitle(title);

            return taskGroups;
        }
        public async Task SetCode([Required(ErrorMessage = "{0}不能为空。")] TaskGroups taskGroups, [Required(ErrorMessage = "{0}不能为空。")][MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")][MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string code)
        {
            // The lookup compares the trimmed code, and the value saved below is trimmed too.
            var model = await _taskGroupsRepository.FirstOrDefaultAsync(x => x.Code == code.Trim()).ConfigureAwait(false);

            // An empty code marks a group that has not been given one yet; any group found with
            // this code is then a clash.
            if (string.IsNullOrEmpty(taskGroups.Code))
            {
                if (model != null)
                {
                    throw new ArgumentException($"{nameof(code)}已经存在。");
                }
            }
            else
            {
                // A group that already has a code may find itself: updating group A with its own
                // code A passes, but a code B held by another group throws.
                if (model != null && model.Id != taskGroups.Id)
                {
                    throw new ArgumentException($"{nameof(code)}已经存在。");
                }
            }

            taskGroups.Code = code.Trim();
        }
    }
}
