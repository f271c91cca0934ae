namespace FenlaFen.ParseParam
{
   /// <summary>
   /// 切换动画（主引擎内部）
   /// </summary>
   internal abstract class AbstractPptParseParamOfTransition : IFindParseParam
   {
      /// <summary>
      /// 幻灯片张数（从1开始）
      /// </summary>
      public int SlideNum { get; set; }
   }
}
