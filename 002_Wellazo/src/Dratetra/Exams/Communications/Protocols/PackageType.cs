namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 包的类别；客户端按它分派服务器推送的包。
    /// </summary>
    public enum PackageType
    {
        ScreenRequest,
        Command,
        TranferPaper,
        /// <summary>
        /// 客户端发给服务器的请求（登录、开考、答案、交卷）。
        /// </summary>
        Request,
        /// <summary>
        /// 对请求的回复。
        /// </summary>
        Response,
    }
}
