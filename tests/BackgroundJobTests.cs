/*
 * Boots an ABP application with the library module, subscribes a collector to
 * BackgroundJobExecutedEto, then runs TestJob once successfully and once with Fail set. The test
 * expects exactly one event, from the successful run. That event must carry the args' provider
 * name and key, with DoExecuteAsync's result as ExecuteId. TestJob returns the fixed "run-1" so
 * that value can be compared exactly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Modularity;
using Xunit;

namespace IxvoLio.Abp.BackgroundJobs.Tests;

[DependsOn(typeof(IxvoLioAbpBackgroundJobsModule))]
public class TestModule : AbpModule
{
}

public class TestArgs : IIxvoLioBackgroundJobArgs
{
    public string ProviderKey { get; set; }
    public string ProviderName { get; set; }
    public bool Fail { get; set; }
}

public class TestJob(IDistributedEventBus distributedEventBus) : AsyncIxvoLioBackgroundJob<TestArgs>(distributedEventBus)
{
    /// <summary>
    /// With Fail set, the throw expression raises InvalidOperationException as soon as
    /// DoExecuteAsync is called, before any task is returned.
    /// </summary>
    public override Task<string> DoExecuteAsync(TestArgs args) =>
        args.Fail ? throw new InvalidOperationException() : Task.FromResult("run-1");
}

public class BackgroundJobTests
{
    [Fact]
    public async Task Executing_a_job_publishes_its_executed_event_only_when_it_succeeds()
    {
        using var application = await AbpApplicationFactory.CreateAsync<TestModule>();
        await application.InitializeAsync();
        var published = new List<BackgroundJobExecutedEto>();
        application.ServiceProvider.GetRequiredService<IDistributedEventBus>()
            .Subscribe<BackgroundJobExecutedEto>(eventData => { published.Add(eventData); return Task.CompletedTask; });
        var job = application.ServiceProvider.GetRequiredService<TestJob>();

        await job.ExecuteAsync(new TestArgs { ProviderName = "billing", ProviderKey = "42" });
        await Assert.ThrowsAsync<InvalidOperationException>(() => job.ExecuteAsync(new TestArgs { Fail = true }));

        // Assert.Single also fails if the failing run published an event.
        var executed = Assert.Single(published);
        Assert.Equal(("billing", "42", "run-1"), (executed.ProviderName, executed.ProviderKey, executed.ExecuteId));
    }
}
