/*
 * Reads one slide-show setting or custom-show detail from a PowerPoint presentation through COM
 * interop and returns it as text in a KsAnswerOfString. OpvbKey.PropKey selects the setting and
 * CustShowName selects the custom show, so both must be set before GetKsAnswer is called. Problems
 * are reported through ErrInfo rather than thrown, and a caller can tell success from failure only
 * by checking which field is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using FenlaFen.ParseParam;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace FenlaFen.Com
{
    class PptParseParamOfCustShowCom : AbstractPptParseParamOfCustShow
    {
        /// <summary>
        /// 获取PPt属性值。（使用时注意办公软件为Office2013版、使用Com时可能存在问题、响应慢、所以建议使用OpenXml组件）
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString retobj = new KsAnswerOfString();
            // Any object that is not a COM _Presentation, including null, stops here with an error
            // and no answer text.
            var oPreso = obj as _Presentation;
            if (oPreso == null)
            {
                retobj.ErrInfo = "[PptParseParamOfCustShowCom]不是要求的MSPowerPoint._Presentation类型！";
                return retobj;
            }
            //获取Key
            var tempKey = PptCustShowEnum.NotSupport;
            try
            {
                // The parse ignores case; any failure, such as a null or unknown key, falls back
                // to NotSupport and is rejected below.
                tempKey = (PptCustShowEnum)Enum.Parse(typeof(PptCustShowEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                tempKey = PptCustShowEnum.NotSupport;
            }
            if (tempKey == PptCustShowEnum.NotSupport)
            {
                retobj.ErrInfo = "不支持的属性类型！";
                return retobj;
            }

            //取对象值
            try
            {
                if (tempKey == PptCustShowEnum.IsExists)
                {
                    var slideshows = oPreso.SlideShowSettings.NamedSlideShows;
                    // If the presentation has no custom shows, this returns with neither
                    // KsAnswerTxt nor ErrInfo set; if shows exist but none match, only ErrInfo is
                    // set.
                    if (slideshows != null && slideshows.Count > 0)
                    {
                        foreach (NamedSlideShow item in slideshows)
                        {
                            // This check compares the exact name, ignoring case only.
                            if (CustShowName.Equals(item.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                retobj.KsAnswerTxt = "true";
                                return retobj;
                            }
                        }
                        retobj.ErrInfo = "未找到名称为'" + CustShowName + "'的自定义放映";
                    }
                    return retobj;
                }
                // These three keys share one pass that collects the slide IDs of the matching
                // custom show into a comma-separated string.
                if (tempKey == PptCustShowEnum.CustShowSlideNum || tempKey == PptCustShowEnum.CustShowSlideIDsLst || tempKey == PptCustShowEnum.CustShowSlideOrderLst)
                {
                    int i = 0;
                    var slideshows = oPreso.SlideShowSettings.NamedSlideShows;
                    StringBuilder ordertxt = new StringBuilder();
                    if (slideshows != null && slideshows.Count > 0)
                    {
                        // Every show whose name matches adds its IDs, so two matching shows would
                        // be concatenated into one list.
                        foreach (NamedSlideShow item in slideshows)
                        {
                            //名称
                            if (CustShowName.Replace(" ", "").Replace("　", "").Equals(item.Name.Replace(" ", ""), StringComparison.OrdinalIgnoreCase) && item.SlideIDs != null)
                            {
                                foreach (var iditem in item.SlideIDs)
                                {
                                    int slideId = iditem;
                                    // Only positive IDs are kept and counted.
                                    if (slideId > 0)
                                    {
                                        // Each ID is followed by a comma, so IDs 256 and 258 give
                                        // "256,258," with i = 2.
                                        ordertxt.Append(iditem + ",");
                                        i++;
                                    }
                                }
                            }
                        }
                    }
                    if (tempKey == PptCustShowEnum.CustShowSlideNum)
                    {
                        retobj.KsAnswerTxt = i.ToString();
                    }
                    else if (tempKey == PptCustShowEnum.CustShowSlideIDsLst)
                    {
                        retobj.KsAnswerTxt = ordertxt.ToString();
                    }
                    else if (tempKey == PptCustShowEnum.CustShowSlideOrderLst)
                    {
                        //转译为：slide位置
                        List<int> retordertxt = new List<int>();
                        // Maps each slide's ID, as text, to its current position, so custom-show
                        // IDs can be turned into slide numbers.
                        Dictionary<string, int> _oslides = new Dictionary<string, int>();
                        foreach (Slide item in oPreso.Slides)
                        {
                            _oslides.Add(item.SlideID.ToString(), item.SlideIndex);
                        }
                        // The trailing comma yields an empty last element, which never matches a
                        // key and is skipped, as are IDs of slides no longer present. For example,
                        // "258,256," with slide 256 at index 1 and slide 258 at index 3 gives
                        // "3,1", keeping the custom-show order.
                        string[] mlstlst = ordertxt.ToString().Split(',');
                        foreach (string item in mlstlst)
                        {
                            if (_oslides.ContainsKey(item))
                            {
                                retordertxt.Add(_oslides[item]);
                            }
                        }
                        retobj.KsAnswerTxt = String.Join(",", retordertxt);
                    }
                }
                else
                {
                    // Remaining keys read SlideShowSettings directly; any key without a case here
                    // leaves KsAnswerTxt unset.
                    switch (tempKey)
                    {
                        case PptCustShowEnum.SlideShowName:
                            retobj.KsAnswerTxt = oPreso.SlideShowSettings.SlideShowName; break;
                        case PptCustShowEnum.ShowOptions_LoopContinueUntilEsc:
                            retobj.KsAnswerTxt = (oPreso.SlideShowSettings.LoopUntilStopped == MsoTriState.msoTrue) ? "true" : "false"; break;
                        case PptCustShowEnum.ShowOptions_ShowWithoutNarr:
                            // The "Without" keys invert the tri-state: msoTrue gives "false", and
                            // every other value gives "true".
                            retobj.KsAnswerTxt = (oPreso.SlideShowSettings.ShowWithNarration == MsoTriState.msoTrue) ? "false" : "true"; break;
                        case PptCustShowEnum.ShowOptions_ShowWithoutAnima:
                            retobj.KsAnswerTxt = (oPreso.SlideShowSettings.ShowWithAnimation == MsoTriState.msoTrue) ? "false" : "true"; break;
                        case PptCustShowEnum.UsingTimingIfPresent:
                            retobj.KsAnswerTxt = (oPreso.SlideShowSettings.AdvanceMode == PpSlideShowAdvanceMode.ppSlideShowUseSlideTimings) ? "true" : "false"; break;
                        case PptCustShowEnum.SlideShowManualAdvance:
                            retobj.KsAnswerTxt = (oPreso.SlideShowSettings.AdvanceMode == PpSlideShowAdvanceMode.ppSlideShowManualAdvance) ? "true" : "false"; break;
                        case PptCustShowEnum.SlideShowType:
                            // Enum ToString yields the member name rather than its number.
                            retobj.KsAnswerTxt = oPreso.SlideShowSettings.ShowType.ToString(); break;
                        case PptCustShowEnum.SlideShowRangeType:
                            retobj.KsAnswerTxt = oPreso.SlideShowSettings.RangeType.ToString(); break;
                        case PptCustShowEnum.PointerColor:
                            var temretColor = "";
                            // A scheme colour is returned by its enum name; otherwise the RGB
                            // value is returned as a decimal integer string.
                            temretColor = retobj.KsAnswerTxt = oPreso.SlideShowSettings.PointerColor.SchemeColor != PpColorSchemeIndex.ppNotSchemeColor ? oPreso.SlideShowSettings.PointerColor.SchemeColor.ToString() : oPreso.SlideShowSettings.PointerColor.RGB.ToString();
                            break;
                    }
                }
            }
            catch
            {
                //取值无效。
                retobj.ErrInfo = "无效属性信息";
                // Any exception raised while reading COM properties or building the position map
                // ends here with a generic error.
                return retobj;
            }
            return retobj;
        }
    }
}
