/*
 * Runs an ABP background job through a step that each subclass supplies, then announces on the
 * distributed event bus that the job has run. ExecuteAsync awaits DoExecuteAsync and takes the
 * string it returns as the execution id. It then publishes a BackgroundJobExecutedEto that carries
 * the args' ProviderName and ProviderKey together with that id.
 */
using System.Threading.Tasks;
using Volo.Abp.BackgroundJobs;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EventBus.Distributed;

namespace IxvoLio.Abp.BackgroundJobs;

/// <summary>
/// 异步任务
///     任务调度框架的核心
/// </summary>
public abstract class AsyncIxvoLioBackgroundJob<TArgs>: AsyncBackgroundJob<TArgs>, ITransientDependency
    where TArgs : IIxvoLioBackgroundJobArgs 
{
    private readonly IDistributedEventBus _distributedEventBus;
    
    /// <summary>
    /// 任务执行逻辑
    /// </summary>
    public abstract Task<string> DoExecuteAsync(TArgs args);
    
    public AsyncIxvoLioBackgroundJob (
        IDistributedEventBus distributedEventBus
    )
    {
        _distributedEventBus = distributedEventBus;
    }

    public override async Task ExecuteAsync(TArgs args)
    {
        // The event is published only after DoExecuteAsync completes, so if that call throws, no
        // executed event is sent.
        var backgroundJobId=await DoExecuteAsync(args)
            .ConfigureAwait(false);
        
        //发布任务已执行的事件
        await _distributedEventBus.PublishAsync(
            new BackgroundJobExecutedEto
            {
                ProviderName =args.ProviderName ,
                ProviderKey = args.ProviderKey,
                ExecuteId = backgroundJobId
            }
        ).ConfigureAwait(false);
    }
}
