namespace Dratetra.Exam.Encrypt
{
    /// <summary>
    /// 试题内容的保护（题库打开后调用）。这里的题库存放明文，内容原样使用，无须准备。
    /// </summary>
    public static class QuestionEncryption
    {
        /// <summary>
        /// Does nothing, so calling it more than once or never changes nothing.
        /// </summary>
        public static void Initliaze()
        {
        }
    }
}
