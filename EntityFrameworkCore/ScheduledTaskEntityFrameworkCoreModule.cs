/*
 * Registers the module's DbContext on SQLite, looking up the connection string by the name in
 * ScheduledTaskDbProperties; the test base supplies that string through its replaced
 * configuration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore
{
    /// <summary>
    /// 定时任务模块的EF Core数据层，数据库为SQLite
    /// </summary>
    [DependsOn(typeof(ScheduledTaskDomainModule))]
    public class ScheduledTaskEntityFrameworkCoreModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var connectionString = context.Services.GetConfiguration()
                .GetConnectionString(ScheduledTaskDbProperties.ConnectionStringName);

            // AddDbContext registers the context as scoped, so services resolved from one scope
            // share one context.
            context.Services.AddDbContext<ScheduledTaskDbContext>(options => options.UseSqlite(connectionString));
        }
    }
}
