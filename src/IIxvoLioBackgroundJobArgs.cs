namespace IxvoLio.Abp.BackgroundJobs;

/// <summary>
/// Args must carry both values, because they are copied into the executed event to identify the
/// job.
/// </summary>
public interface IIxvoLioBackgroundJobArgs
{
    /// <summary>
    /// 查找应用和任务的KEY  任务分组下的id
    /// </summary>
    string ProviderKey { get; set; }
    /// <summary>
    /// 查找应用的分组
    /// </summary>
    string ProviderName { get; set; }

}
