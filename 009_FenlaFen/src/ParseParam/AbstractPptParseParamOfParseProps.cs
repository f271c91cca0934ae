namespace FenlaFen.ParseParam
{
    /// <summary>
    /// Setters keep any value unchecked, even negative positions or a null Find, so callers must
    /// supply valid ones.
    /// </summary>
    internal abstract class AbstractPptParseParamOfParseProps: IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 解析内容
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// 段内序号
        /// </summary>
        public int SectionNum { get; set; }

        /// <summary>
        /// 形状序号
        /// </summary>
        public int ShapeNum { get; set; }

        /// <summary>
        ///  总页码
        /// </summary>
        public int Count { get; set; }
    }
}
