namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 命令包的命令。
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// 请求系统参数（回复 SystemParamterPackage）。
        /// </summary>
        SystemParamter,
        /// <summary>
        /// 请求考试方式和科目（回复 ExamModePackage）。
        /// </summary>
        Mode,
        /// <summary>
        /// 请求下发考生的答卷（以 TransferPaperPackage 推送）。
        /// </summary>
        DownLoadPaperData,
        /// <summary>
        /// 服务器推送：延长考试时间（DelayPackage）。
        /// </summary>
        CountDown,
        /// <summary>
        /// 服务器推送：允许再次进入选择题。
        /// </summary>
        AllowContinueChoice,
        /// <summary>
        /// 服务器推送：注销。
        /// </summary>
        LogOff,
        /// <summary>
        /// 服务器推送：强制交卷。
        /// </summary>
        ForceClosed,
    }
}
