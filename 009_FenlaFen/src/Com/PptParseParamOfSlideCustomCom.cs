/*
 * Turns a find-parameter XML element into a concrete PowerPoint checker and returns that checker's
 * answer, either once or once for each slide in a comma-separated attribute. GetKsAnswer reads the
 * element's WepType, hands it to ParseFindParam, and calls GetKsAnswer on the object that comes
 * back. ParseFindParam picks a parser type by WepType, fills its properties from attributes of the
 * element, and returns it. The element in xeFindParams is shared state: the per-slide loop writes
 * SlideNum into it before each ParseFindParam call, so the parser built next picks up that slide.
 */
using FenlaFen;
using System;
using System.Xml;
using FenlaFen.OpenXML;
using FenlaFen.ParseParam;
using FenlaFen.Utils;

namespace FenlaFen.Com
{
	/// <summary>
	/// Checker for the SlideCustom type; it has no search fields of its own and hands all the work
	/// to the parser that ParseFindParam builds from xeFindParams.
	/// </summary>
	internal class PptParseParamOfSlideCustomCom : IFindParseParam
	{
		/// <summary>
		/// Element whose attributes describe the check; it must be set before GetKsAnswer runs, and
		/// GetKsAnswer may overwrite its SlideNum attribute.
		/// </summary>
		public XmlElement xeFindParams;

		/// <summary>
		/// Returns the delegated check's answer, or in multi-slide mode the per-slide answers
		/// joined by '|'. The first per-slide error stops the loop and is returned in ErrInfo.
		/// </summary>
		public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
		{
			// XmlElement.GetAttribute gives an empty string for a missing attribute, so an absent
			// WepType matches no branch in ParseFindParam and ends in its unsupported-type
			// exception.
			string attribute = this.xeFindParams.GetAttribute("WepType");
			// Fixed at 1, so every parser built here is the COM variant, and the Table, CustShow
			// and Shape branches do not throw their OpenXML error.
			int parseType = 1;
			KsAnswerOfString ksAnswerOfString;
			// Define8 comes from the base class; for a nested instance built by ParseFindParam it
			// is the element's Define8 attribute.
			if (base.Define8 == "MultipleSlides")
			{
				// Comma-separated slide list such as "1,3". RemoveEmptyEntries drops the empty
				// piece in "1,,3". An empty or missing list runs no iteration and yields an empty
				// answer.
				string attribute2 = this.xeFindParams.GetAttribute("FindNum");
				ksAnswerOfString = new KsAnswerOfString();
				ksAnswerOfString.KsAnswerTxt = "";
				string[] array = attribute2.Split(new string[]
				{
					","
				}, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < array.Length; i++)
				{
					string text = array[i];
					// The slide number must be written into the shared element before
					// ParseFindParam, because the parser reads SlideNum from the element when it
					// is built. After the loop the element keeps the last slide number.
					this.xeFindParams.SetAttribute("SlideNum", text);
					// A fresh parser is built for each slide, so no search state carries over from
					// one slide to the next.
					KsAnswerOfString ksAnswerOfString2 = this.ParseFindParam(attribute, parseType, this.xeFindParams).GetKsAnswer(obj, scoringResourcePath);
					// Stops at the first failing slide; the answers gathered for earlier slides
					// stay in KsAnswerTxt.
					if (ksAnswerOfString2.ErrInfo != null)
					{
						// Adds the slide-number prefix only when the inner message does not
						// already name a slide, so a message is never prefixed twice.
						if (!ksAnswerOfString2.ErrInfo.Contains("张幻灯片"))
						{
							ksAnswerOfString2.ErrInfo = string.Format("第{0}张幻灯片，{1}", text, ksAnswerOfString2.ErrInfo);
						}
						ksAnswerOfString.ErrInfo = ksAnswerOfString2.ErrInfo;
						break;
					}
					// Each answer is followed by '|', so answers "A" and "B" build "A|B|".
					ksAnswerOfString.KsAnswerTxt = ksAnswerOfString.KsAnswerTxt + ksAnswerOfString2.KsAnswerTxt + "|";
				}
				// Trim removes every leading and trailing '|', turning "A|B|" into "A|B". It also
				// removes separators next to empty answers at either end, so answers "" and "B"
				// give "B".
				ksAnswerOfString.KsAnswerTxt = ksAnswerOfString.KsAnswerTxt.Trim(new char[]
				{
					'|'
				});
			}
			else
			{
				// Single mode: the parser's answer, error included, is returned unchanged.
				ksAnswerOfString = this.ParseFindParam(attribute, parseType, this.xeFindParams).GetKsAnswer(obj, scoringResourcePath);
			}
			return ksAnswerOfString;
		}

		/// <summary>
		/// Factory keyed on WepType, matched case-insensitively. ParseType 1 chooses the COM
		/// implementation, and any other value chooses the OpenXML one where it exists. Every
		/// branch copies its fields from attributes of xmlElementFindParams and sets OpvbKey from
		/// SetStdAnswer on the same element.
		/// </summary>
		private IFindParseParam ParseFindParam(string WepType, int ParseType, XmlElement xmlElementFindParams)
		{
			IFindParseParam result;
			if ("SlideFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				// The OpenXML variant is created first and replaced when ParseType is 1; the same
				// pattern repeats in every other branch that has both variants.
				AbstractPptParseParamOfSlideFind abstractPptParseParamOfSlideFind = new PptParseParamOfSlideFindXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfSlideFind = new PptParseParamOfSlideFindCom();
				}
				// Numeric fields pass through ScoringConst.SetFindParam, while text fields take
				// the raw attribute string.
				abstractPptParseParamOfSlideFind.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfSlideFind.TextFrame = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("TextFrame"));
				// SlideFind reads its search text from TextCharactor, not from a Find attribute as
				// Body, Chart, Shape and ParseAllProps do.
				abstractPptParseParamOfSlideFind.Find = xmlElementFindParams.GetAttribute("TextCharactor");
				abstractPptParseParamOfSlideFind.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfSlideFind.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfSlideFind.Define3 = xmlElementFindParams.GetAttribute("Define3");
				// SlideNums gets the whole comma list, separate from the single SlideNum set
				// above.
				abstractPptParseParamOfSlideFind.SlideNums = xmlElementFindParams.GetAttribute("FindNum");
				abstractPptParseParamOfSlideFind.Define8 = xmlElementFindParams.GetAttribute("Define8");
				abstractPptParseParamOfSlideFind.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfSlideFind;
			}
			else if ("Body".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				AbstractPptParseParamOfBody abstractPptParseParamOfBody = new PptParseParamOfBodyXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfBody = new PptParseParamOfBodyCom();
				}
				abstractPptParseParamOfBody.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfBody.SectionNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SectionNum"));
				abstractPptParseParamOfBody.Find = xmlElementFindParams.GetAttribute("Find");
				abstractPptParseParamOfBody.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfBody.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfBody.Define3 = xmlElementFindParams.GetAttribute("Define3");
				abstractPptParseParamOfBody.Define4 = xmlElementFindParams.GetAttribute("Define4");
				abstractPptParseParamOfBody.Define5 = xmlElementFindParams.GetAttribute("Define5");
				abstractPptParseParamOfBody.Define6 = xmlElementFindParams.GetAttribute("Define6");
				abstractPptParseParamOfBody.Define7 = xmlElementFindParams.GetAttribute("Define7");
				abstractPptParseParamOfBody.Define8 = xmlElementFindParams.GetAttribute("Define8");
				abstractPptParseParamOfBody.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfBody;
			}
			else if ("Transition".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				AbstractPptParseParamOfTransition abstractPptParseParamOfTransition = new PptParseParamOfTransitionXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfTransition = new PptParseParamOfTransitionCom();
				}
				abstractPptParseParamOfTransition.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfTransition.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfTransition.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfTransition.Define3 = xmlElementFindParams.GetAttribute("Define3");
				abstractPptParseParamOfTransition.Define4 = xmlElementFindParams.GetAttribute("Define4");
				abstractPptParseParamOfTransition.Define5 = xmlElementFindParams.GetAttribute("Define5");
				abstractPptParseParamOfTransition.Define6 = xmlElementFindParams.GetAttribute("Define6");
				abstractPptParseParamOfTransition.Define7 = xmlElementFindParams.GetAttribute("Define7");
				abstractPptParseParamOfTransition.Define8 = xmlElementFindParams.GetAttribute("Define8");
				abstractPptParseParamOfTransition.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfTransition;
			}
			else if ("Table".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				// Table has only a COM parser, so any ParseType other than 1 is rejected.
				if (ParseType != 1)
				{
					throw new Exception("[Table]不存在OpenXML解析方式");
				}
				AbstractPptParseParamOfTable abstractPptParseParamOfTable = new PptParseParamOfTableCom();
				abstractPptParseParamOfTable.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfTable.TableNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("TableNum"));
				abstractPptParseParamOfTable.Row = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("Row"));
				abstractPptParseParamOfTable.Col = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("Col"));
				abstractPptParseParamOfTable.CellsType = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("CellsType"));
				abstractPptParseParamOfTable.LinkedExcelName = xmlElementFindParams.GetAttribute("LinkedExcelName");
				abstractPptParseParamOfTable.Count = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("Count"));
				abstractPptParseParamOfTable.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfTable.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfTable.Define3 = xmlElementFindParams.GetAttribute("Define3");
				abstractPptParseParamOfTable.Define4 = xmlElementFindParams.GetAttribute("Define4");
				abstractPptParseParamOfTable.Define5 = xmlElementFindParams.GetAttribute("Define5");
				abstractPptParseParamOfTable.Define6 = xmlElementFindParams.GetAttribute("Define6");
				abstractPptParseParamOfTable.Define7 = xmlElementFindParams.GetAttribute("Define7");
				abstractPptParseParamOfTable.Define8 = xmlElementFindParams.GetAttribute("Define8");
				abstractPptParseParamOfTable.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfTable;
			}
			else if ("SmartArt".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				AbstractPptParseParamOfSmartArt abstractPptParseParamOfSmartArt = new PptParseParamOfSmartArtXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfSmartArt = new PptParseParamOfSmartArtCom();
				}
				abstractPptParseParamOfSmartArt.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfSmartArt.SmartArtNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SmartArtNum"));
				abstractPptParseParamOfSmartArt.SmartArtNodeNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SmartArtNodeNum"));
				abstractPptParseParamOfSmartArt.SmartArtSubNodeNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SmartArtSubNodeNum"));
				abstractPptParseParamOfSmartArt.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfSmartArt.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfSmartArt.Define3 = xmlElementFindParams.GetAttribute("Define3");
				abstractPptParseParamOfSmartArt.Define4 = xmlElementFindParams.GetAttribute("Define4");
				abstractPptParseParamOfSmartArt.Define5 = xmlElementFindParams.GetAttribute("Define5");
				abstractPptParseParamOfSmartArt.Define6 = xmlElementFindParams.GetAttribute("Define6");
				abstractPptParseParamOfSmartArt.Define7 = xmlElementFindParams.GetAttribute("Define7");
				abstractPptParseParamOfSmartArt.Define8 = xmlElementFindParams.GetAttribute("Define8");
				abstractPptParseParamOfSmartArt.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfSmartArt;
			}
			else if ("CustShow".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				if (ParseType != 1)
				{
					throw new Exception("[CustShow]不存在OpenXML解析方式");
				}
				// CustShow is not tied to a slide and takes only the show name and the
				// expected-answer key.
				AbstractPptParseParamOfCustShow abstractPptParseParamOfCustShow = new PptParseParamOfCustShowCom();
				abstractPptParseParamOfCustShow.CustShowName = xmlElementFindParams.GetAttribute("CustShowName");
				abstractPptParseParamOfCustShow.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfCustShow;
			}
			else if ("AnimationSetting".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				AbstractPptParseParamOfAnimationSetting abstractPptParseParamOfAnimationSetting = new PptParseParamOfAnimationSettingXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfAnimationSetting = new PptParseParamOfAnimationSettingCom();
				}
				abstractPptParseParamOfAnimationSetting.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfAnimationSetting.TextFrame = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("TextFrame"));
				abstractPptParseParamOfAnimationSetting.MainSequenceIndex = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("MainSequenceIndex"));
				abstractPptParseParamOfAnimationSetting.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfAnimationSetting.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfAnimationSetting.Define3 = xmlElementFindParams.GetAttribute("Define3");
				abstractPptParseParamOfAnimationSetting.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfAnimationSetting;
			}
			else if ("SlideMasterEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				AbstractPptParseParamOfSlideMasterEffect abstractPptParseParamOfSlideMasterEffect = new PptParseParamOfSlideMasterEffectXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfSlideMasterEffect = new PptParseParamOfSlideMasterEffectCom();
				}
				// SlideMasterEffect reads no SlideNum, so the slide number written by the
				// multi-slide loop does not reach this check.
				abstractPptParseParamOfSlideMasterEffect.ShapeNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("ShapeNum"));
				abstractPptParseParamOfSlideMasterEffect.WatermarkText = xmlElementFindParams.GetAttribute("WatermarkText");
				abstractPptParseParamOfSlideMasterEffect.Count = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("Count"));
				abstractPptParseParamOfSlideMasterEffect.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfSlideMasterEffect.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfSlideMasterEffect.Define3 = xmlElementFindParams.GetAttribute("Define3");
				abstractPptParseParamOfSlideMasterEffect.Define4 = xmlElementFindParams.GetAttribute("Define4");
				abstractPptParseParamOfSlideMasterEffect.Define5 = xmlElementFindParams.GetAttribute("Define5");
				abstractPptParseParamOfSlideMasterEffect.Define6 = xmlElementFindParams.GetAttribute("Define6");
				abstractPptParseParamOfSlideMasterEffect.Define7 = xmlElementFindParams.GetAttribute("Define7");
				abstractPptParseParamOfSlideMasterEffect.Define8 = xmlElementFindParams.GetAttribute("Define8");
				abstractPptParseParamOfSlideMasterEffect.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfSlideMasterEffect;
			}
			else if ("TextEffect".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				AbstractPptParseParamOfTextEffect abstractPptParseParamOfTextEffect = new PptParseParamOfTextEffectXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfTextEffect = new PptParseParamOfTextEffectCom();
				}
				abstractPptParseParamOfTextEffect.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfTextEffect.ShapeNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("ShapeNum"));
				// ViewType and TextCharactor are copied as raw strings; only SlideNum and ShapeNum
				// pass through SetFindParam.
				abstractPptParseParamOfTextEffect.ViewType = xmlElementFindParams.GetAttribute("ViewType");
				abstractPptParseParamOfTextEffect.TextCharactor = xmlElementFindParams.GetAttribute("TextCharactor");
				abstractPptParseParamOfTextEffect.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfTextEffect.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfTextEffect;
			}
			else if ("ShapePicExist".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				AbstractPptParseParamOfShapePicExist abstractPptParseParamOfShapePicExist = new PptParseParamOfShapePicExistXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfShapePicExist = new PptParseParamOfShapePicExistCom();
				}
				abstractPptParseParamOfShapePicExist.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfShapePicExist.PicFrame = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("PicFrame"));
				abstractPptParseParamOfShapePicExist.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfShapePicExist.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfShapePicExist;
			}
			else if ("Chart".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				AbstractPptParseParamOfChart abstractPptParseParamOfChart = new PptParseParamOfChartXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfChart = new PptParseParamOfChartCom();
				}
				abstractPptParseParamOfChart.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfChart.ChartNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("ChartNum"));
				abstractPptParseParamOfChart.SeriesIndex = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SeriesIndex"));
				abstractPptParseParamOfChart.Find = xmlElementFindParams.GetAttribute("Find");
				abstractPptParseParamOfChart.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfChart.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfChart.Define3 = xmlElementFindParams.GetAttribute("Define3");
				abstractPptParseParamOfChart.Define4 = xmlElementFindParams.GetAttribute("Define4");
				abstractPptParseParamOfChart.Define5 = xmlElementFindParams.GetAttribute("Define5");
				abstractPptParseParamOfChart.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfChart;
			}
			else if ("Shape".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				// Shape, like Table and CustShow, throws a plain Exception for the OpenXML path,
				// while the SlideCustom checks below throw PingException.
				if (ParseType != 1)
				{
					throw new Exception("[Shape]不存在OpenXML解析方式");
				}
				AbstractPptParseParamOfShape abstractPptParseParamOfShape = new PptParseParamOfShapeCom();
				abstractPptParseParamOfShape.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfShape.ShapeNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("ShapeNum"));
				abstractPptParseParamOfShape.Count = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("Count"));
				abstractPptParseParamOfShape.Find = xmlElementFindParams.GetAttribute("Find");
				abstractPptParseParamOfShape.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfShape.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfShape.Define3 = xmlElementFindParams.GetAttribute("Define3");
				abstractPptParseParamOfShape.Define4 = xmlElementFindParams.GetAttribute("Define4");
				abstractPptParseParamOfShape.Define5 = xmlElementFindParams.GetAttribute("Define5");
				abstractPptParseParamOfShape.Define6 = xmlElementFindParams.GetAttribute("Define6");
				abstractPptParseParamOfShape.Define7 = xmlElementFindParams.GetAttribute("Define7");
				abstractPptParseParamOfShape.Define8 = xmlElementFindParams.GetAttribute("Define8");
				abstractPptParseParamOfShape.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfShape;
			}
			else if ("ParseAllProps".Equals(WepType, StringComparison.OrdinalIgnoreCase))
			{
				// ParseAllProps reads the widest set of position attributes (slide, section, shape
				// and count), plus the search text and all eight Define values.
				AbstractPptParseParamOfParseProps abstractPptParseParamOfParseProps = new PptParseParamOfParsePropsXml();
				if (ParseType == 1)
				{
					abstractPptParseParamOfParseProps = new PptParseParamOfParsePropsCom();
				}
				abstractPptParseParamOfParseProps.SlideNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SlideNum"));
				abstractPptParseParamOfParseProps.SectionNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("SectionNum"));
				abstractPptParseParamOfParseProps.Find = xmlElementFindParams.GetAttribute("Find");
				abstractPptParseParamOfParseProps.ShapeNum = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("ShapeNum"));
				abstractPptParseParamOfParseProps.Count = ScoringConst.SetFindParam(xmlElementFindParams.GetAttribute("Count"));
				abstractPptParseParamOfParseProps.Define1 = xmlElementFindParams.GetAttribute("Define1");
				abstractPptParseParamOfParseProps.Define2 = xmlElementFindParams.GetAttribute("Define2");
				abstractPptParseParamOfParseProps.Define3 = xmlElementFindParams.GetAttribute("Define3");
				abstractPptParseParamOfParseProps.Define4 = xmlElementFindParams.GetAttribute("Define4");
				abstractPptParseParamOfParseProps.Define5 = xmlElementFindParams.GetAttribute("Define5");
				abstractPptParseParamOfParseProps.Define6 = xmlElementFindParams.GetAttribute("Define6");
				abstractPptParseParamOfParseProps.Define7 = xmlElementFindParams.GetAttribute("Define7");
				abstractPptParseParamOfParseProps.Define8 = xmlElementFindParams.GetAttribute("Define8");
				abstractPptParseParamOfParseProps.OpvbKey = OfficePropValueBase.SetStdAnswer(xmlElementFindParams);
				result = abstractPptParseParamOfParseProps;
			}
			else
			{
				// Any WepType not matched above, other than SlideCustom, raises PingException with
				// the type name in its message.
				if (!"SlideCustom".Equals(WepType, StringComparison.OrdinalIgnoreCase))
				{
					throw new PingException("暂不支持题型'" + WepType + "'的解析");
				}
				// SlideCustom is supported only on the COM path.
				if (ParseType != 1)
				{
					throw new PingException("[Custom]不存在OpenXML解析方式");
				}
				// Reference comparison: a SlideCustom parser built over this instance's own
				// element would read the same WepType and build itself again without end.
				// GetKsAnswer always passes this.xeFindParams, so a SlideCustom WepType reached
				// from there ends in this throw.
				if (xmlElementFindParams == this.xeFindParams)
				{
					throw new PingException("[Custom]不能以同一参数嵌套解析'" + WepType + "'");
				}
				// The nested instance gets the element and that element's Define8, which decides
				// whether it runs in multi-slide mode.
				result = new PptParseParamOfSlideCustomCom
				{
					xeFindParams = xmlElementFindParams,
					Define8 = xmlElementFindParams.GetAttribute("Define8")
				};
			}
			return result;
		}
	}
}
