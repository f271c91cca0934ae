namespace IE.Utils
{
    /// <summary>
    /// IE仿真的常量
    /// </summary>
    public static class IEConst
    {
        /// <summary>
        /// 仿真结果文件名(评分程序 BrabeRix.Utils.IeUtils 读取同名文件)
        /// </summary>
        public const string IESimultFileName = "IEFile.data";

        /// <summary>
        /// 仿真结果文件的全路径：Program.Main 设为试题目录下的 IEFile.data
        /// </summary>
        public static string IESimultFullPathFile = IESimultFileName;
    }
}
