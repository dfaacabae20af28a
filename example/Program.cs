/*
 * Runs ExampleJob once per command-line argument inside an ABP application and prints each
 * BackgroundJobExecutedEto that the distributed event bus delivers. The handler is subscribed
 * after InitializeAsync and before the loop, so it is in place before any job runs.
 */
using System;
using System.Threading.Tasks;
using IxvoLio.Abp.BackgroundJobs;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Modularity;

using var application = await AbpApplicationFactory.CreateAsync<ExampleModule>();
await application.InitializeAsync();
application.ServiceProvider.GetRequiredService<IDistributedEventBus>()
    .Subscribe<BackgroundJobExecutedEto>(eventData =>
    {
        Console.WriteLine($"{eventData.ProviderName} {eventData.ProviderKey} {eventData.ExecuteId}");
        return Task.CompletedTask;
    });
foreach (var arg in args)
{
    // Split with a limit of two cuts at the first colon only: "billing:42" gives billing and 42,
    // "a:b:c" gives a and b:c, and an argument without a colon makes provider[1] throw
    // IndexOutOfRangeException.
    var provider = arg.Split(':', 2);
    await application.ServiceProvider.GetRequiredService<ExampleJob>()
        .ExecuteAsync(new ExampleArgs { ProviderName = provider[0], ProviderKey = provider[1] });
}

[DependsOn(typeof(IxvoLioAbpBackgroundJobsModule))]
public class ExampleModule : AbpModule
{
}

public class ExampleArgs : IIxvoLioBackgroundJobArgs
{
    public string ProviderKey { get; set; }
    public string ProviderName { get; set; }
}

public class ExampleJob(IDistributedEventBus distributedEventBus) : AsyncIxvoLioBackgroundJob<ExampleArgs>(distributedEventBus)
{
    public override Task<string> DoExecuteAsync(ExampleArgs args) => Task.FromResult(Guid.NewGuid().ToString());
}
