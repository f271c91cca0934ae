namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 演示文稿整体解析参数抽象类
    /// </summary>
    internal abstract class AbstractPptParseParamOfBody : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号（从1开始）
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 节序号（从1开始）
        /// </summary>
        public int SectionNum { get; set; }

        /// <summary>
        /// 要查找的内容
        /// </summary>
        public string Find { get; set; }
    }
}
