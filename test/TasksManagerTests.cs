/*
 * Tests TasksManager against a saved job. A task created inside a tenant scope takes that tenant
 * and starts in Quartz's Normal state. The context's tenant filter hides the task from queries
 * made outside that tenant.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Manager;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.Enum;
using QuaviNia.XTime.ScheduledTask.Exceptions;
using Quartz;
using Volo.Abp.MultiTenancy;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask.Tests
{
    public class TasksManagerTests : ScheduledTaskTestBase
    {
        /// <summary>
        /// The job is inserted because task creation looks it up and refuses an id with no saved
        /// job.
        /// </summary>
        private async Task<Jobs> SaveJobAsync()
        {
            var job = await Get<JobsManager>().CreateAsync("清理", "cms", null, null, Status.Enable, "Cms", "Cms.CleanJob", 1);
            return await Get<IJobsRepository>().InsertAsync(job);
        }

        [Fact]
        public async Task Creates_a_task_for_a_saved_job_in_the_current_tenant_and_updates_it()
        {
            var job = await SaveJobAsync();
            var manager = Get<TasksManager>();
            var tenantId = Guid.NewGuid();
            var groupId = Guid.NewGuid();

            Tasks task;
            using (Get<ICurrentTenant>().Change(tenantId))
            {
                // The Quartz cron expression "0 0 * * * ?" fires at second 0, minute 0 of every
                // hour.
                task = await manager.CreateAsync(null, null, "每小时清理", Guid.NewGuid(), job.Id, "0 0 * * * ?", null, null, null, TriggerType.Cron, 0, 0, null, 1);
            }
            Assert.Equal((job.Id, TriggerState.Normal, tenantId), (task.JobId, task.Status, task.TenantId));

            // A saved task is seen by its own tenant alone.
            var dbContext = Get<ScheduledTaskDbContext>();
            dbContext.Add(task);
            await dbContext.SaveChangesAsync();
            // With no tenant set, CurrentTenantId is null, so the filter compares TenantId with
            // null and leaves out the saved task.
            Assert.False(await dbContext.Set<Tasks>().AnyAsync());
            // The filter reads CurrentTenantId at query time, so the same context sees the row
            // once the tenant is changed.
            using (Get<ICurrentTenant>().Change(tenantId))
            {
                Assert.True(await dbContext.Set<Tasks>().AnyAsync(x => x.Id == task.Id));
            }

            // The update takes no job id, so JobId stays that of the saved job while the trigger
            // becomes Simple with 3 repeats every 60 seconds.
            await manager.UpdateAsync(task, "每分钟清理", groupId, null, null, null, null, TriggerType.Simple, 3, 60, "{}", 2);
            Assert.Equal(("每分钟清理", groupId, TriggerType.Simple, 3, 60, job.Id), (task.Title, task.GroupId, task.TriggerType, task.RepeatCount, task.IntervalSecond, task.JobId));
        }

        [Fact]
        public async Task Task_rules_refuse_an_unknown_job_and_an_undefined_trigger_type()
        {
            var job = await SaveJobAsync();
            var manager = Get<TasksManager>();

            // A fresh Guid matches no saved job.
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() =>
                manager.CreateAsync(null, null, "清理", Guid.NewGuid(), Guid.NewGuid(), null, null, null, null, TriggerType.Simple, 1, 60, null, 1));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() =>
                manager.CreateAsync(null, null, "清理", Guid.NewGuid(), job.Id, null, null, null, null, (TriggerType)99, 1, 60, null, 1));
        }
    }
}
