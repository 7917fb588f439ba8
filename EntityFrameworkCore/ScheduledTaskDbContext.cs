using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore
{
    /// <summary>
    /// 定时任务数据上下文
    /// </summary>
    public class ScheduledTaskDbContext : DbContext
    {
        private readonly ICurrentTenant _currentTenant;

        public ScheduledTaskDbContext(DbContextOptions<ScheduledTaskDbContext> options, ICurrentTenant currentTenant)
            : base(options)
        {
            _currentTenant = currentTenant;
        }

        /// <summary>
        /// The tenant that the query filter of IMultiTenant entities compares with, read at each query.
        /// </summary>
        public Guid? CurrentTenantId => _currentTenant.Id;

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

            // Entities marked IMultiTenant are seen only by their own tenant, as ABP's DbContext does.
            foreach (var entityType in builder.Model.GetEntityTypes().Where(x => typeof(IMultiTenant).IsAssignableFrom(x.ClrType)).ToList())
            {
                var entity = Expression.Parameter(entityType.ClrType, "x");
                var filter = Expression.Equal(
                    Expression.Property(entity, nameof(IMultiTenant.TenantId)),
                    Expression.Property(Expression.Constant(this), nameof(CurrentTenantId)));
                builder.Entity(entityType.ClrType).HasQueryFilter(Expression.Lambda(filter, entity));
            }
        }
    }
}
