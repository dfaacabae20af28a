// Stand-in for Volo.Abp.BackgroundJobs and Volo.Abp.EventBus, which NuGet does not serve here:
// only the members this library uses, with an in-process distributed event bus.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.BackgroundJobs
{
    public abstract class AsyncBackgroundJob<TArgs>
    {
        public abstract Task ExecuteAsync(TArgs args);
    }

    public class AbpBackgroundJobsModule : AbpModule
    {
    }
}

namespace Volo.Abp.EventBus
{
    public class EventNameAttribute : Attribute
    {
        /// <summary>
        /// The name is ignored and never checked here, unlike ABP, whose attribute keeps it as Name
        /// and rejects a null or blank name.
        /// </summary>
        public EventNameAttribute(string name)
        {
        }
    }

    public class AbpEventBusModule : AbpModule
    {
    }
}

namespace Volo.Abp.EventBus.Distributed
{
    public interface IDistributedEventBus
    {
        Task PublishAsync<TEvent>(TEvent eventData) where TEvent : class;

        void Subscribe<TEvent>(Func<TEvent, Task> handler);
    }

    public class LocalDistributedEventBus : IDistributedEventBus, ISingletonDependency
    {
        private readonly List<Delegate> _handlers = new();

        public async Task PublishAsync<TEvent>(TEvent eventData) where TEvent : class
        {
            foreach (var handler in _handlers.OfType<Func<TEvent, Task>>())
            {
                await handler(eventData);
            }
        }

        public void Subscribe<TEvent>(Func<TEvent, Task> handler)
        {
            _handlers.Add(handler);
        }
    }
}
