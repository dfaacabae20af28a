/*
 * Declares an ABP module that depends on the background jobs module and the event bus module.
 */
using Volo.Abp.BackgroundJobs;
using Volo.Abp.EventBus;
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.BackgroundJobs;

[DependsOn(
    typeof(AbpBackgroundJobsModule),
    typeof(AbpEventBusModule)
)]
public class IxvoLioAbpBackgroundJobsModule:AbpModule
{
}
