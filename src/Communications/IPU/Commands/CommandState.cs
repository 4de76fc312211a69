namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Progress of a single command run. A new command starts as Unexecuted.
    /// </summary>
    public enum CommandState
    {
        /// <summary>
        /// 未実行
        /// </summary>
        Unexecuted,

        /// <summary>
        /// 成功
        /// </summary>
        Succeeded,

        /// <summary>
        /// 失敗
        /// </summary>
        Failed
    }
}
