/*
 * Reads one slide or presentation property from a live PowerPoint presentation through COM interop
 * and returns it as answer text. OpvbKey.PropKey is parsed into a PptTransitionEnum value. A first
 * switch decides whether that value needs a single slide, chosen by the 1-based SlideNum, or the
 * presentation itself. A second switch then reads the matching COM property. Failures never
 * escape: they go into ErrInfo, and the answer text is left unset.
 */
using System;

namespace FenlaFen.Com
{
   /// <summary>
   /// 切换动画（COM方式）
   /// </summary>
   internal class PptParseParamOfTransitionCom : ParseParam.AbstractPptParseParamOfTransition
   {
      #region IFindParseParam 成员

      /// <summary>
      /// 获取标准答案
      /// </summary>
      /// <param name="obj"></param>
      /// <param name="scoringResourcePath">评分资源目录（已弃用）</param>
      /// <returns></returns>
      public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
      {
         KsAnswerOfString ksAnswer = new KsAnswerOfString();
         // The caller must pass a COM _Presentation. Any other object, or null, returns at once
         // with only ErrInfo set.
         Microsoft.Office.Interop.PowerPoint._Presentation presentation = obj as Microsoft.Office.Interop.PowerPoint._Presentation;
         if (presentation == null)
         {
            ksAnswer.ErrInfo = "[PptParseParamOfTransitionCom]不是要求的MSPowerPoint._Presentation类型！";
            return ksAnswer;
         }

         ParseParam.PptTransitionEnum setting = ParseParam.PptTransitionEnum.NotSupport;
         try
         {
            // The parse ignores case, so "layout" selects Layout. An unknown or null key throws,
            // and the catch turns it into NotSupport.
            setting = (ParseParam.PptTransitionEnum)Enum.Parse(typeof(ParseParam.PptTransitionEnum), OpvbKey.PropKey, true);
         }
         catch (Exception)
         {
            setting = ParseParam.PptTransitionEnum.NotSupport;
         }

         try
         {
            //获取指定页
            bool flagGetSlide = false;
            // This switch only decides whether a slide is needed. NotSupport returns here.
            // SlideDisplayMasterShapes reaches the same flag through the default branch.
            switch (setting)
            {
               case ParseParam.PptTransitionEnum.NotSupport:
                  //不支持的参数
                  ksAnswer.ErrInfo = "不支持的属性类型！";
                  return ksAnswer;
               case ParseParam.PptTransitionEnum.Layout:
               case ParseParam.PptTransitionEnum.CustomLayout:
               case ParseParam.PptTransitionEnum.FillType:
               case ParseParam.PptTransitionEnum.BgFillAttr:
               case ParseParam.PptTransitionEnum.FillTransparency:
               case ParseParam.PptTransitionEnum.GradientColorType:
               case ParseParam.PptTransitionEnum.Show_EntryEffect:
               case ParseParam.PptTransitionEnum.PresetTexture:
               case ParseParam.PptTransitionEnum.PresetGradientType:
               case ParseParam.PptTransitionEnum.BackgroundStyle:
               case ParseParam.PptTransitionEnum.SlideForeColor:
               case ParseParam.PptTransitionEnum.SlideBackColor:
                  //此时取值需要获取指定的Slide
                  flagGetSlide = true;
                  break;
               default:
                  if (setting == ParseParam.PptTransitionEnum.SlideDisplayMasterShapes)
                  {
                     flagGetSlide = true;
                  }
                  break;
            }

            if (flagGetSlide)
            {
               // SlideNum is 1-based, and so is the COM Slides collection, so Slides[SlideNum] is
               // the slide itself. For example, SlideNum 3 with only 2 slides returns this error.
               if (presentation.Slides.Count < SlideNum)
               {
                  ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                  return ksAnswer;
               }

               Microsoft.Office.Interop.PowerPoint.Slide slide = presentation.Slides[SlideNum];

               switch (setting)
               {
                  case ParseParam.PptTransitionEnum.CustomLayout:
                     // For a custom layout the answer is the layout's name. Otherwise it is the
                     // numeric PpSlideLayout value, as with Layout.
                     if (slide.Layout == Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutCustom)
                     {
                        ksAnswer.KsAnswerTxt = slide.CustomLayout.Name;
                     }
                     else
                     {
                        ksAnswer.KsAnswerTxt = ((int)slide.Layout).ToString();
                     }
                     return ksAnswer;
                  case ParseParam.PptTransitionEnum.PresetGradientType:
                     // A preset gradient only exists on a gradient fill, so any other background
                     // fill type returns an error instead of a value.
                     if (slide.Background.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillGradient)
                     {
                        ksAnswer.ErrInfo = "没有设置渐变填充预设颜色";
                        return ksAnswer;
                     }
                     ksAnswer.KsAnswerTxt = slide.Background.Fill.PresetGradientType.ToString();
                     break;
                  case ParseParam.PptTransitionEnum.PresetTexture:
                     // This exception is caught by the outer catch, so PresetTexture always ends
                     // with the generic invalid-property error and no answer text.
                     throw new Exception("PresetTexture用COM解析有问题，可以改用XML解析");
                  case ParseParam.PptTransitionEnum.Show_EntryEffect:
                     // The cast gives the numeric PpEntryEffect code rather than the enum name.
                     ksAnswer.KsAnswerTxt = ((int)slide.SlideShowTransition.EntryEffect).ToString();
                     break;
                  case ParseParam.PptTransitionEnum.BackgroundStyle:
                     ksAnswer.KsAnswerTxt = slide.BackgroundStyle.ToString();
                     break;
                  case ParseParam.PptTransitionEnum.SlideForeColor:
                     // RGB is Office's packed integer, red + green*256 + blue*65536. Pure red
                     // gives "255" and pure blue gives "16711680".
                     ksAnswer.KsAnswerTxt = slide.Background.Fill.ForeColor.RGB.ToString();
                     break;
                  case ParseParam.PptTransitionEnum.SlideBackColor:
                     ksAnswer.KsAnswerTxt = slide.Background.Fill.BackColor.RGB.ToString();
                     break;
                  case ParseParam.PptTransitionEnum.Layout:
                     // Layout is the only setting that fills both fields: the numeric code in the
                     // text and the enum name in the description.
                     ksAnswer.KsAnswerTxt = ((int)slide.Layout).ToString();
                     ksAnswer.KsAnswerDescription = slide.Layout.ToString();
                     break;
                  case ParseParam.PptTransitionEnum.FillType:
                     ksAnswer.KsAnswerTxt = slide.Background.Fill.Type.ToString();
                     break;
                  case ParseParam.PptTransitionEnum.BgFillAttr:
                     // TextureAlignment is appended only for a textured background, and only when
                     // Define1 mentions alignment ("对齐方式"). Any other case leaves the answer text
                     // untouched.
                     if (slide.Background.Fill.Type.Equals(Microsoft.Office.Core.MsoFillType.msoFillTextured))
                     {
                        if (Define1.Contains("对齐方式"))
                           ksAnswer.KsAnswerTxt += slide.Background.Fill.TextureAlignment;
                     }
                     break;
                  case ParseParam.PptTransitionEnum.SlideDisplayMasterShapes:
                     // Only msoTrue gives "true". Every other MsoTriState value gives "false".
                     ksAnswer.KsAnswerTxt = slide.DisplayMasterShapes == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                     break;

                  case ParseParam.PptTransitionEnum.FillTransparency:
                     // Transparency is a 0 to 1 fraction, scaled here to a percentage. For
                     // example, 0.25 becomes "25".
                     ksAnswer.KsAnswerTxt = (slide.Background.Fill.Transparency * 100).ToString();
                     break;

                  case ParseParam.PptTransitionEnum.GradientColorType:
                     ksAnswer.KsAnswerTxt = slide.Background.Fill.GradientColorType.ToString();
                     break;
               }
            }
            else if (setting == ParseParam.PptTransitionEnum.TemplateName)
            {
               //获取模板名称
               ksAnswer.KsAnswerTxt = presentation.TemplateName;
            }
         }
         catch
         {
            // Any COM or other failure, including the PresetTexture throw, ends up here. Text that
            // was assigned before the failure stays in place.
            ksAnswer.ErrInfo = "无效属性信息";
         }

         return ksAnswer;
      }

      #endregion
   }
}
