/*
 * Adds four search keys to the base parse parameter: slide number, text frame index, main-sequence
 * index and animation effect name. Being abstract, it still leaves GetKsAnswer for subclasses to
 * implement.
 */
namespace FenlaFen.ParseParam
{
    // 依据页面、文本框序号、主序列序号和动画效果查找动画设置
    internal abstract class AbstractPptParseParamOfAnimationSetting : IFindParseParam
    {
        /// <summary>
        /// Plain backing fields with no range checks, so unset numbers stay 0 and an unset effect
        /// name stays null.
        /// </summary>
        private int slideNum;
        private int textFrame;
        private int mainSequenceIndex;
        private string animEffect;

        public int SlideNum
        {
            get { return slideNum; }
            set { slideNum = value; }
        }

        public int TextFrame
        {
            get { return textFrame; }
            set { textFrame = value; }
        }

        public int MainSequenceIndex
        {
            get { return mainSequenceIndex; }
            set { mainSequenceIndex = value; }
        }

        public string AnimEffect
        {
            get { return animEffect; }
            set { animEffect = value; }
        }
    }
}
