/*
 * Starts an ABP application that hosts the scheduled-task EF Core module and rebuilds the
 * database. It then creates a job, a task group, a task that refers to both, and a log for that
 * task, printing each one. Jobs and groups are saved through their repositories, and tasks and
 * logs through the context. The task takes the group and job ids, and the log takes the task's id,
 * so this order is needed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Manager;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.Enum;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.ScheduledTask.Example
{
    /// <summary>
    /// Depending on the EF Core module brings in its services, so the context, managers and
    /// repositories used below can be resolved.
    /// </summary>
    [DependsOn(typeof(ScheduledTaskEntityFrameworkCoreModule))]
    public class ScheduledTaskExampleModule : AbpModule
    {
    }

    /// <summary>
    /// Hosts the module in an ABP application and creates a job, a task group, a task and a log.
    /// </summary>
    public static class Program
    {
        public static async Task Main()
        {
            using var application = await AbpApplicationFactory.CreateAsync<ScheduledTaskExampleModule>(options =>
                options.Configuration.BasePath = AppContext.BaseDirectory);
            await application.InitializeAsync();
            // Scoped services such as the context need a scope to be resolved from; the using
            // declaration disposes it when Main ends.
            using var scope = application.ServiceProvider.CreateScope();
            var services = scope.ServiceProvider;

            // The schema is the host's part; it is made anew, so every run starts from an empty database.
            var dbContext = services.GetRequiredService<ScheduledTaskDbContext>();
            await dbContext.Database.EnsureDeletedAsync();
            await dbContext.Database.EnsureCreatedAsync();

            var job = await services.GetRequiredService<JobsManager>()
                .CreateAsync("清理缓存", "cms", "清理站点缓存", null, Status.Enable, "Cms", "Cms.Jobs.ClearCacheJob", 1);
            await services.GetRequiredService<IJobsRepository>().InsertAsync(job);
            Console.WriteLine($"Job {job.Id}: {job.Title}");

            var group = await services.GetRequiredService<TaskGroupsManager>()
                .CreateAsync("维护", "maintenance", null, Status.Enable, 1);
            await services.GetRequiredService<ITaskGroupsRepository>().InsertAsync(group);
            Console.WriteLine($"Task group {group.Id}: {group.Title}, code {group.Code}");

            // Tasks and logs have no repository, so they are saved through the context.
            var task = await services.GetRequiredService<TasksManager>()
                .CreateAsync(null, null, "每小时清理缓存", group.Id, job.Id, "0 0 * * * ?", null, null, null, TriggerType.Cron, 0, 0, null, 1);
            // Add only tracks the task; nothing reaches the database until the SaveChangesAsync
            // call on the next line.
            dbContext.Add(task);
            await dbContext.SaveChangesAsync();
            Console.WriteLine($"Task {task.Id}: {task.Title}, job {task.JobId}, status {task.Status}");

            var log = await services.GetRequiredService<TaskLogsManager>()
                .CreateAsync(task.Id, task.Title, DateTime.Now, "成功");
            dbContext.Add(log);
            await dbContext.SaveChangesAsync();
            Console.WriteLine($"Task log {log.Id}: {log.Title}, result {log.ExecuteResult}");

            // Shutdown runs before the using declarations dispose the scope and then the
            // application.
            await application.ShutdownAsync();
        }
    }
}
