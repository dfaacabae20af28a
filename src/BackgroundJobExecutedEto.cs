using Volo.Abp.EventBus;

namespace IxvoLio.Abp.BackgroundJobs;
/// <summary>
/// 任务调度平台异步调用传输格式
/// </summary>
[EventName("IxvoLio.BackgroundJob.Executed")]
public class BackgroundJobExecutedEto
{
    /// <summary>
    /// 查找应用和任务的KEY  任务分组下的id
    /// </summary>
    public string ProviderKey { get; set; }
    /// <summary>
    /// 查找应用的分组
    /// </summary>
    public string ProviderName { get; set; }
    
    /// <summary>
    /// 执行的KEY  任务id
    /// </summary>
    public string ExecuteId { get; set; }
}
