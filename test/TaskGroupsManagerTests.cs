/*
 * Tests TaskGroupsManager, which builds and updates groups while keeping each code unique among
 * saved groups. The groups are inserted so that the code checks can find them.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Manager;
using QuaviNia.XTime.ScheduledTask.Enum;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask.Tests
{
    public class TaskGroupsManagerTests : ScheduledTaskTestBase
    {
        [Fact]
        public async Task Creates_a_group_and_updates_it_keeping_its_code()
        {
            var manager = Get<TaskGroupsManager>();
            // The created group is saved through the repository before it is updated.
            var group = await Get<ITaskGroupsRepository>().InsertAsync(await manager.CreateAsync("同步", "sync", null, Status.Enable, 1));

            await manager.UpdateAsync(group, "同步数据", "sync", "简介", Status.Disable, 2);

            Assert.Equal(("同步数据", "sync", "简介", Status.Disable, 2), (group.Title, group.Code, group.Synopsis, group.Status, group.Sort));
        }

        [Fact]
        public async Task Code_rules_refuse_a_code_that_another_saved_group_holds()
        {
            var manager = Get<TaskGroupsManager>();
            var repository = Get<ITaskGroupsRepository>();
            // The code is given with surrounding spaces and is stored trimmed, as the next
            // assertion shows.
            var first = await repository.InsertAsync(await manager.CreateAsync("一", " ab1 ", null, Status.Enable, 1));
            var second = await repository.InsertAsync(await manager.CreateAsync("二", "cd2", null, Status.Enable, 2));

            Assert.Equal("ab1", first.Code);
            // Both " ab1 " and "ab1" clash with the saved first group once trimmed, on create and
            // when updating a different group.
            await Assert.ThrowsAsync<ArgumentException>(() => manager.CreateAsync("三", " ab1 ", null, Status.Enable, 3));
            await Assert.ThrowsAsync<ArgumentException>(() => manager.UpdateAsync(second, "二", "ab1", null, Status.Enable, 2));
        }
    }
}
