namespace Wellazo.Dratetra.Exams.Communications.Protocols
{
    /// <summary>
    /// 登录方式：考试或练习。
    /// </summary>
    public enum LoginMethodType
    {
        /// <summary>
        /// Sent as an int, so Exam is 0 and Excise is 1. Reordering these values changes the
        /// protocol.
        /// </summary>
        Exam,
        Excise,
    }
}
