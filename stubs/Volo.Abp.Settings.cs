// Stand-in for ABP's Volo.Abp.Settings package, which is not served here: the base class that ABP's
// conventions find setting definition providers by, and the context they define settings in.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Settings
{
    public interface ISettingDefinitionContext
    {
    }

    public abstract class SettingDefinitionProvider : ITransientDependency
    {
        public abstract void Define(ISettingDefinitionContext context);
    }
}
