namespace SettingTool.Communications.IPU.Commands
{
    /// <summary>
    /// Outcome classification for a command reply. Execute sets NoError on success and one of the
    /// error kinds when the device answers with an error reply.
    /// </summary>
    public enum CommandErrorInfo
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown,

        /// <summary>
        /// パラメータ異常
        /// </summary>
        ParameterError,

        /// <summary>
        /// フォーマット異常
        /// </summary>
        FormatError,

        /// <summary>
        /// 実行エラー
        /// </summary>
        ExecutionError,

        /// <summary>
        /// システムステート異常
        /// </summary>
        StateError,

        /// <summary>
        /// 測定データなしエラー
        /// </summary>
        NoMeasurementDataError,

        /// <summary>
        /// Set when the error code is any three-digit value starting with 2, for example 215.
        /// </summary>
        BulkSettingError,

        /// <summary>
        /// Used only for success; Unknown covers error codes not in the lookup table.
        /// </summary>
        NoError,
    }
}
