/*
 * The ABP domain module for scheduled tasks; DependsOn makes ABP initialize the three listed
 * modules first.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;
using QuaviNia.XTime.Module;

namespace QuaviNia.XTime.ScheduledTask
{
    [DependsOn(
        typeof(AbpDddDomainModule),
        typeof(ScheduledTaskDomainSharedModule),
        typeof(ModuleDomainSharedModule)
    )]
    public class ScheduledTaskDomainModule : AbpModule
    {
    }
}
