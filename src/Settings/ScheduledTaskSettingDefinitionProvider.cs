/*
 * Registers no settings: Define leaves the ABP settings context unchanged.
 */
using Volo.Abp.Settings;

namespace QuaviNia.XTime.ScheduledTask.Settings
{
    public class ScheduledTaskSettingDefinitionProvider : SettingDefinitionProvider
    {
        public override void Define(ISettingDefinitionContext context)
        {
        }
    }
}
