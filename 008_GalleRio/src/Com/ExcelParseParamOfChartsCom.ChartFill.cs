/*
 * Builds a pipe-separated text description of one chart element's fill, border and line
 * formatting, including only the parts whose keywords appear in Define1. The object and the code
 * come from GetChartObject, and the Office properties are read late-bound through dynamic. Each
 * selected part is appended with a trailing "|", which is trimmed once at the end. An invisible
 * fill, or any property read that throws, turns the whole result into a "no fill" message naming
 * the code.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;

namespace GalleRio.Com
{
    partial class ExcelParseParamOfChartsCom : ParseParam.AbstractExcelParseParamOfCharts
    {
        private string GetChartFill(global::Microsoft.Office.Interop.Excel.Chart chartObj)
        {
            // Stays empty when GetChartObject returns null, so the method then returns "".
            string info = "";
            string code = "";
            // Members on this dynamic object are bound at run time, so a property the object lacks
            // throws, and the catch below handles it.
            dynamic fillObj = GetChartObject(chartObj, ref code);
            if (fillObj != null)
            {
                try
                {
                    // Visible is an MsoTriState, where 0 means false, so any nonzero value counts
                    // as visible.
                    if (fillObj.Fill.Visible != 0)
                    {
                        if (Define1.Contains("图案填充"))
                        {
                            // Assigns rather than appends because this is always the first part;
                            // Enum.Parse turns the numeric pattern into its MsoPatternType name,
                            // ignoring case.
                            info = Enum.Parse(typeof(MsoPatternType), fillObj.Fill.Pattern.ToString(), true).ToString() + "|";
                        }
                        if (Define1.Contains("前景色"))
                        {
                            info += fillObj.Fill.ForeColor.RGB.ToString() + "|";
                        }
                        if (Define1.Contains("线性方向"))
                        {
                            // Like the other parts, this one appends a trailing "|", so the
                            // next part stays separate from the variant value.
                            info += fillObj.Fill.GradientStyle + "|" + fillObj.Fill.GradientVariant + "|";
                        }
                        if (Define1.Contains("填充类型"))
                        {
                            string type = fillObj.Fill.Type.ToString();
                            var name = "";
                            // The cases are MsoFillType numbers, with textured (4) and picture (6)
                            // sharing one label; any other value, such as 5, is output as the raw
                            // number, for example "5|".
                            switch (type)
                            {
                                case "1": name = "纯色填充"; break;
                                case "3": name = "渐变填充"; break;
                                case "4":case "6": name = "图片或纹理填充"; break;
                                case "2": name = "图案填充"; break;
                                default:name=type; break;
                            }
                            info += name + "|";
                        }
                        //Border:边框格式  Color：颜色 
                        if (Define1.Contains("边框") && Define1.Contains("边框颜色"))
                        {
                            var borderColor = fillObj.Border.Color.ToString();
                            info += borderColor + "|";
                        }
                        //Line  Line:线条  Visible线条是否可见  Format线条格式  DashStyle短划线类型
                        if (Define1.Contains("线条"))
                        {
                            var lineDefine = "";
                            // A hidden line yields only the no-line marker, and every other line
                            // keyword is then ignored.
                            if (fillObj.Format.Line.Visible == 0)
                            {
                                lineDefine += "无线条|";
                            }
                            else
                            {
                                if (Define1.ToUpper().Contains("线条类型"))
                                {
                                    lineDefine += string.Format("类型:{0}|", fillObj.Format.Line.Style.ToString());
                                }
                                if (Define1.ToUpper().Contains("线条短划线类型"))
                                {
                                    lineDefine += string.Format("短划线类型:{0}|", fillObj.Format.Line.DashStyle.ToString());
                                }
                                if (Define1.ToUpper().Contains("线条宽度"))
                                {
                                    lineDefine += string.Format("宽度:{0}|", fillObj.Format.Line.Weight.ToString());
                                }
                                if (Define1.ToUpper().Contains("线条透明度"))
                                {
                                    lineDefine += string.Format("透明度:{0}|", fillObj.Format.Line.Transparency.ToString());
                                }
                                if (Define1.ToUpper().Contains("线条颜色"))
                                {
                                    lineDefine += string.Format("颜色:{0}|", fillObj.Format.Line.ForeColor.RGB.ToString());
                                }
                            }
                            // The last detail's trailing "|" survives here and is removed only by
                            // the final Trim when this is the last part.
                            info += string.Format("线条形状边框：{0}", lineDefine);
                        }
                    }
                    else
                    {
                        info = string.Format("图表{0}无填充", code);
                    }
                }
                catch
                {
                    // Any failure, even in a later section, discards the parts already collected.
                    info = string.Format("图表{0}无填充", code);
                }
            }
            // Trim strips pipes only at the two ends, so "4|255|" becomes "4|255", while inner
            // separators stay.
            return info.Trim('|');
        }
    }
}
