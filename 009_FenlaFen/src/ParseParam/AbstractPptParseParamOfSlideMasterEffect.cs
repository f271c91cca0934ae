/*
 * Abstract base that implements IFindParseParam and holds three plain settable values for derived
 * parameter classes.
 */
using System.Security.Cryptography;
using System.Drawing.Imaging;
using ImageFormat = System.Drawing.Imaging.ImageFormat;

namespace FenlaFen.ParseParam
{
    /// <summary>  
	/// 参数类  1级  
	/// </summary>  
    abstract class AbstractPptParseParamOfSlideMasterEffect : FenlaFen.ParseParam.IFindParseParam
    {
        /// <summary>
        /// Auto-properties with no checks: ints start at zero, WatermarkText starts null, and any
        /// value, negatives included, is stored unchanged.
        /// </summary>
        public int ShapeNum { get; set; }
        public string WatermarkText { get; set; }
        public int Count { get; set; }
    }
}
