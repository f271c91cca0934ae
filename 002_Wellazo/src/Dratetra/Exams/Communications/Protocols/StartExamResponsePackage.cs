namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 对开考请求（StartExamPackage）的回复。
    /// </summary>
    public class StartExamResponsePackage : ResponsePackage
    {
    }
}
