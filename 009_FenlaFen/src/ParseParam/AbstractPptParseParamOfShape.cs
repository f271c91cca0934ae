/*
 * Abstract parameter holder pairing slide and shape numbers with a search string and count.
 */
using DocumentFormat.OpenXml.Presentation;
using FenlaFen.Utils;

namespace FenlaFen.ParseParam
{
    /// <summary>
    /// Being abstract, only derived classes can be instantiated.
    /// </summary>
    internal abstract class AbstractPptParseParamOfShape : IFindParseParam
    {
        public int SlideNum { get; set; }
        public int ShapeNum { get; set; }
        public string Find { get; set; }
        public int Count { get; set; }
    }
}
