using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Module
{
    /// <summary>
    /// 模块定义的共享契约模块，Jobs.ModuleCode引用其编码
    /// </summary>
    public class ModuleDomainSharedModule : AbpModule
    {
    }
}
