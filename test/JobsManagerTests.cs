/*
 * Exercises JobsManager from the container, covering creating and updating a job and the rules it
 * enforces on its inputs. No job here is inserted, so each assertion reads the returned object
 * itself.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Manager;
using QuaviNia.XTime.ScheduledTask.Enum;
using QuaviNia.XTime.ScheduledTask.Exceptions;
using QuaviNia.XTime.ScheduledTask.Settings;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask.Tests
{
    public class JobsManagerTests : ScheduledTaskTestBase
    {
        [Fact]
        public async Task Module_hands_out_the_manager_that_creates_and_updates_a_job()
        {
            // Resolving the provider checks that module registration also picked up the settings
            // definitions.
            Assert.NotNull(Get<ScheduledTaskSettingDefinitionProvider>());
            var manager = Get<JobsManager>();

            var job = await manager.CreateAsync("清理", "cms", "简介", null, Status.Enable, "Cms", "Cms.CleanJob", 1);
            Assert.NotEqual(Guid.Empty, job.Id);
            Assert.Equal(("清理", Status.Enable, "Cms.CleanJob"), (job.Title, job.Status, job.ClassName));

            // UpdateAsync changes the passed job in place, which is why the same instance is
            // asserted.
            await manager.UpdateAsync(job, "归档", "cms", "新简介", "描述", Status.Disable, "Cms", "Cms.ArchiveJob", 2);
            Assert.Equal(("归档", Status.Disable, "Cms.ArchiveJob", 2), (job.Title, job.Status, job.ClassName, job.Sort));
        }

        [Fact]
        public async Task Job_rules_cut_the_synopsis_and_refuse_bad_values()
        {
            var manager = Get<JobsManager>();

            // A 600-character synopsis comes back at 490 characters, so it is cut rather than
            // refused.
            var job = await manager.CreateAsync("清理", "cms", new string('x', 600), null, Status.Enable, "Cms", "Cms.CleanJob", 1);
            Assert.Equal(490, job.Synopsis.Length);

            // A title of only whitespace counts as missing.
            await Assert.ThrowsAsync<ArgumentException>(() =>
                manager.CreateAsync(" ", "cms", null, null, Status.Enable, "Cms", "Cms.CleanJob", 1));
            // Casting 99 to Status gives an undefined value, reported as a type error.
            await Assert.ThrowsAsync<ParameterTypeErrorException>(() =>
                manager.UpdateAsync(job, "清理", "cms", null, null, (Status)99, "Cms", "Cms.CleanJob", 1));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() =>
                manager.UpdateAsync(null, "清理", "cms", null, null, Status.Enable, "Cms", "Cms.CleanJob", 1));
        }
    }
}
