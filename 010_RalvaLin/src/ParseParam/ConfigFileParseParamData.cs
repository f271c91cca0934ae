using System.IO;

namespace RalvaLin.ParseParam
{
    /// <summary>
    /// 程序评测属性枚举
    /// </summary>
    internal enum ProgramCommonPropKeyEnum
    {
        /// <summary>
        /// 不支持。值：0。
        /// </summary>
        NotSupport = 0,

        /// <summary>
        /// 文件存在性检测。值：1。
        /// </summary>
        IsExistsFile = 1,

        /// <summary>
        /// 文件属性。值：2。
        /// </summary>
        FileAttributes = 2,

        /// <summary>
        /// 读取文件行内容。值：3。
        /// </summary>
        ReadFileLineContent = 3,

        /// <summary>
        /// 比较文件内容。值：4。
        /// </summary>
        CompareFileContent = 4,
    }

    /// <summary>
    /// 程序评测科目。
    /// </summary>
    internal enum ProgramSubjectEnum
    {
        /// <summary>
        /// C语言程序评测。
        /// </summary>
        C = 0,

        /// <summary>
        /// C++语言程序评测。
        /// </summary>
        CPlus = 1,

        /// <summary>
        /// Java语言程序评测。
        /// </summary>
        Java = 2,

        /// <summary>
        /// VisualBasic语言程序评测。
        /// </summary>
        VB = 3,

        /// <summary>
        /// Web程序评测。
        /// </summary>
        Web = 4,
    }
}
