using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore
{
    /// <summary>
    /// 定时任务数据上下文
    /// </summary>
    public class ScheduledTaskDbContext : DbContext
    {
        public ScheduledTaskDbContext(DbContextOptions<ScheduledTaskDbContext> options)
            : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            base.OnModelCreating(builder);

            // Prefix and schema are read here, so a host that sets them before the model is built
            // gets its own table names.
            var prefix = ScheduledTaskDbProperties.DbTablePrefix;
            var schema = ScheduledTaskDbProperties.DbSchema;
            builder.Entity<Jobs>().ToTable(prefix + nameof(Jobs), schema);
            builder.Entity<TaskGroups>().ToTable(prefix + nameof(TaskGroups), schema);
            builder.Entity<Tasks>().ToTable(prefix + nameof(Tasks), schema);
            builder.Entity<TaskLogs>().ToTable(prefix + nameof(TaskLogs), schema);
        }
    }
}
