/*
 * Abstract base implementing IFindParseParam for picture-existence parameters, holding a slide
 * number and a picture-frame value as plain get/set properties.
 */
namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 图片存在解析参数抽象类
    /// </summary>
    abstract class AbstractPptParseParamOfShapePicExist : IFindParseParam
    {
        private int slideNum;
        private int picFrame;

        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum
        {
            get { return slideNum; }
            set { slideNum = value; }
        }

        /// <summary>
        /// 幻灯片的帧数量
        /// </summary>
        public int PicFrame
        {
            get { return picFrame; }
            set { picFrame = value; }
        }
    }
}
