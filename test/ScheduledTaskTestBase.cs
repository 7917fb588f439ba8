using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask.Tests
{
    [DependsOn(typeof(ScheduledTaskDomainModule))]
    public class ScheduledTaskTestModule : AbpModule
    {
    }

    /// <summary>
    /// Starts an ABP application of the test module for each test, with telemetry off.
    /// </summary>
    public abstract class ScheduledTaskTestBase : IAsyncLifetime
    {
        private IAbpApplicationWithInternalServiceProvider _application;

        public async Task InitializeAsync()
        {
            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["Abp:Telemetry:IsEnabled"] = "false"
                })
                .Build();
            _application = await AbpApplicationFactory.CreateAsync<ScheduledTaskTestModule>(options =>
                options.Services.ReplaceConfiguration(configuration));
            await _application.InitializeAsync();
        }

        public async Task DisposeAsync()
        {
            await _application.ShutdownAsync();
            _application.Dispose();
        }

        protected T Get<T>()
        {
            return _application.ServiceProvider.GetRequiredService<T>();
        }
    }
}
