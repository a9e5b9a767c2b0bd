namespace AlnoMex.Domain
{
    /// <summary>
    /// 录制器状态（App.mStatus）
    /// </summary>
    public enum RecordStutas
    {
        Initialized = 0,
        Start = 1,
        Record = 2,
        Play = 3
    }

    /// <summary>
    /// 程序模式：录制中或播放中，与 RecordStutas 同值
    /// </summary>
    public enum AppliactionMode
    {
        REC = 2,
        DIR = 3
    }
}
