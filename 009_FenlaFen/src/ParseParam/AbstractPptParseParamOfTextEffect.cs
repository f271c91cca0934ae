/*
 * Abstract base carrying the parameters for checking special text effects: where a shape sits
 * (slide, view, shape index within that view) and its text type, all settable properties with no
 * logic.
 */
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Office.Word;

namespace FenlaFen.ParseParam
{
    /// <summary> 
    /// @abstractDescription: 文本特殊效果检测的参数的基类 
    /// @file AbstractPptParseParamOfTextEffect.cs 
    /// </summary> 
    abstract class AbstractPptParseParamOfTextEffect : IFindParseParam
    {
        //检测的ppt的页面的第几页
        public int SlideNum { get; set; }
        //TextBox所属的特殊视图的id
        public string ViewType { get; set; }
        //shape元素的在父视图中序列号
        public int ShapeNum { get; set; }
        //文本类型，表示文本的type类型
        public string TextCharactor { get; set; }

        /// <summary>
        /// Only subclasses can construct this; properties keep their defaults (0 or null) until
        /// set.
        /// </summary>
        protected AbstractPptParseParamOfTextEffect()
        {
        }
    }  
}
