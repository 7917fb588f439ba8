/*
 * Checks that creating the database builds exactly the four entity tables, each named with the
 * configured prefix.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask.Tests
{
    public class ScheduledTaskDbContextTests : ScheduledTaskTestBase
    {
        [Fact]
        public void Created_tables_carry_the_table_prefix()
        {
            var tables = Get<ScheduledTaskDbContext>().Database
                .SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE type = 'table' ORDER BY name")
                .ToList();

            // The rows are sorted by name, so TaskLogs comes before Tasks here.
            Assert.Equal(new[] { "ScheduledTaskJobs", "ScheduledTaskTaskGroups", "ScheduledTaskTaskLogs", "ScheduledTaskTasks" }, tables);
        }
    }
}
