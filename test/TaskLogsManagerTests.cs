/*
 * Tests TaskLogsManager. A log takes the current tenant when it is created and keeps it after the
 * tenant scope ends, and an update rewrites the title, time and result in place.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Manager;
using QuaviNia.XTime.ScheduledTask.Exceptions;
using Volo.Abp.MultiTenancy;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask.Tests
{
    public class TaskLogsManagerTests : ScheduledTaskTestBase
    {
        [Fact]
        public async Task Creates_and_updates_a_log()
        {
            var manager = Get<TaskLogsManager>();
            var tasksId = Guid.NewGuid();
            var tenantId = Guid.NewGuid();
            TaskLogs log;
            // Change sets the ambient tenant until it is disposed, so only the create call inside
            // this block sees tenantId.
            using (Get<ICurrentTenant>().Change(tenantId))
            {
                log = await manager.CreateAsync(tasksId, "清理", new DateTime(2026, 1, 1), "运行中");
            }
            // TenantId is checked after the block has ended, showing that it was set at creation.
            Assert.Equal((tasksId, "清理", "运行中", tenantId), (log.TasksId, log.Title, log.ExecuteResult, log.TenantId));

            await manager.UpdateAsync(log, "清理完成", new DateTime(2026, 1, 2), "成功");
            Assert.Equal(("清理完成", new DateTime(2026, 1, 2), "成功"), (log.Title, log.ExecuteTime, log.ExecuteResult));
        }

        [Fact]
        public async Task Log_rules_refuse_a_blank_title_and_a_missing_log()
        {
            var manager = Get<TaskLogsManager>();

            // A single space counts as a blank title.
            await Assert.ThrowsAsync<ArgumentException>(() => manager.CreateAsync(Guid.NewGuid(), " ", DateTime.Now, null));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.UpdateAsync(null, "清理", DateTime.Now, null));
        }
    }
}
