using Ionic.Zip;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;

namespace FenlaFen.Com
{
    /// <summary>
    /// 获取图表组件中Chart图表中指定（定位字符串表达）对象的指定（解析）属性信息（属性集合、属性方法调用时返回的结果）
    /// <seealso cref="FenlaFen.ParseParam.AbstractPptParseParamOfChart"/>
    /// </summary>
    internal partial class PptParseParamOfChartCom : ParseParam.AbstractPptParseParamOfChart
    {

        /// <summary>
        /// 获取图表对象指定背景（壁、墙）包含的所有属性值集合（可用与分析）
        /// </summary>
        /// <param name="chart">图表对象</param>
        /// <returns></returns>
        private ParseParam.KsAnswerOfString GetChartBackWallPropVals(Chart chart)
        {
            // Every path returns this object, and failures only set ErrInfo.
            ParseParam.KsAnswerOfString ksAnswerTxt = new ParseParam.KsAnswerOfString();
            //根据关键字获取指定图表的背景对象、侧面墙对象、地板对象
            dynamic objBackWallEtc = null;
            if (string.IsNullOrEmpty(this.Define1))
            {
                ksAnswerTxt.ErrInfo = "Define1参数为空！";
                return ksAnswerTxt;
            }

            // Names match ignoring case, so "backwall" picks the same surface.
            if ("BackWall".Equals(this.Define1, StringComparison.OrdinalIgnoreCase))
            {
                objBackWallEtc = chart.BackWall;
            }
            else if ("SideWall".Equals(this.Define1, StringComparison.OrdinalIgnoreCase))
            {
                objBackWallEtc = chart.SideWall;
            }
            else if ("Floor".Equals(this.Define1, StringComparison.OrdinalIgnoreCase))
            {
                objBackWallEtc = chart.Floor;
            }
            // An unrecognised Define1 also leaves the object null, so it reports the same error as
            // a missing surface.
            if (objBackWallEtc == null)
            {
                ksAnswerTxt.ErrInfo = "获取指定背景对象为空！";
                return ksAnswerTxt;
            }

            //根据关键字，取得指定图表的指定属性集合
            if (objBackWallEtc == null || string.IsNullOrEmpty(this.Define2))
            {
                ksAnswerTxt.ErrInfo = "Define2参数为空！";
                return ksAnswerTxt;
            }
            if ("FillType".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {
                // Fill and its members are resolved at run time through dynamic, so a member the
                // surface lacks fails only when this line runs.
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.Type.ToString();
            }
            else if ("GradientStyle".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.GradientStyle.ToString();
            }
            else if ("PresetGradientType".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.PresetGradientType.ToString();
            }
            else if ("PresetTexture".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.PresetTexture.ToString();
            }
            else if ("TextureType".Equals(this.Define2, StringComparison.OrdinalIgnoreCase))
            {//TextureType
                ksAnswerTxt.KsAnswerTxt = objBackWallEtc.Fill.TextureType.ToString();
            }
            // When Define2 matches none of the names, neither KsAnswerTxt nor ErrInfo is set here,
            // so the caller gets an empty answer and no error.
            return ksAnswerTxt;
        }
    }
}
