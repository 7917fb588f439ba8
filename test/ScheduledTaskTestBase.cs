/*
 * Each test instance gets its own ABP application and temporary SQLite file, so tests share no
 * rows. xUnit calls InitializeAsync before the test and DisposeAsync after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Modularity;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask.Tests
{
    [DependsOn(typeof(ScheduledTaskEntityFrameworkCoreModule))]
    public class ScheduledTaskTestModule : AbpModule
    {
    }

    /// <summary>
    /// Starts an ABP application of the test module for each test, with telemetry off and a SQLite
    /// file of its own, and resolves services from one scope.
    /// </summary>
    public abstract class ScheduledTaskTestBase : IAsyncLifetime
    {
        /// <summary>
        /// GetTempFileName creates an empty file, which SQLite opens as an empty database for
        /// EnsureCreatedAsync to fill.
        /// </summary>
        private readonly string _databasePath = Path.GetTempFileName();
        private IAbpApplicationWithInternalServiceProvider _application;
        private IServiceScope _scope;

        public async Task InitializeAsync()
        {
            // Pooling=False lets connections close fully on dispose, so File.Delete at the end
            // does not meet a file still held open.
            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["Abp:Telemetry:IsEnabled"] = "false",
                    ["ConnectionStrings:" + ScheduledTaskDbProperties.ConnectionStringName] = $"Data Source={_databasePath};Pooling=False"
                })
                .Build();
            _application = await AbpApplicationFactory.CreateAsync<ScheduledTaskTestModule>(options =>
                options.Services.ReplaceConfiguration(configuration));
            await _application.InitializeAsync();
            _scope = _application.ServiceProvider.CreateScope();
            // Tables are created through the same scoped context that the tests later resolve.
            await Get<ScheduledTaskDbContext>().Database.EnsureCreatedAsync();
        }

        public async Task DisposeAsync()
        {
            // The scope is disposed first, so its scoped services such as the DbContext close
            // before shutdown and the file deletion.
            _scope.Dispose();
            await _application.ShutdownAsync();
            _application.Dispose();
            File.Delete(_databasePath);
        }

        protected T Get<T>()
        {
            return _scope.ServiceProvider.GetRequiredService<T>();
        }
    }
}
