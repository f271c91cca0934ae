namespace GalleRio.Com
{
    using GalleRio.ParseParam;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Excel;
    using System;
    using System.Text;

    internal class ExcelParseParamOfChartsCom : AbstractExcelParseParamOfCharts
    {
        /// <summary>
        /// Builds one "|"-terminated "name:value" entry for each 3-D setting named in Define1, read
        /// from the object that GetChartObject returns for the chart. If that object is null, the
        /// result is an empty string.
        /// </summary>
        private string GetChartFormat(Microsoft.Office.Interop.Excel.Chart chartObj)
        {
            string str = "";
            // str is passed by ref and later supplies the chart name in the no-effect notice.
            dynamic obj2 = base.GetChartObject(chartObj, ref str);
            StringBuilder builder = new StringBuilder();
            if (obj2 != null)
            {
                try
                {
                    if (Define1.Contains("三维格式"))
                    {
                        if (Define1.Contains("顶部棱台"))
                        {
                            // The same "类型", "宽度" and "高度" keys also drive the bottom bevel, so
                            // one Define1 can request both sides.
                            if (Define1.Contains("类型"))
                            {
                                // The cast to MsoBevelType makes ToString give the enum member
                                // name instead of its number.
                                builder.AppendFormat("顶部棱台类型:{0}|", ((MsoBevelType)obj2.Format.ThreeD.BevelTopType).ToString());
                            }
                            if (Define1.Contains("宽度"))
                            {
                                builder.AppendFormat("顶部棱台宽度:{0}|", obj2.Format.ThreeD.BevelTopInset.ToString());
                            }
                            if (Define1.Contains("高度"))
                            {
                                builder.AppendFormat("顶部棱台高度:{0}|", obj2.Format.ThreeD.BevelTopDepth.ToString());
                            }
                        }
                        if (Define1.Contains("底部棱台"))
                        {
                            if (Define1.Contains("类型"))
                            {
                                builder.AppendFormat("底部棱台类型:{0}|", ((MsoBevelType)obj2.Format.ThreeD.BevelBottomType).ToString());
                            }
                            if (Define1.Contains("宽度"))
                            {
                                builder.AppendFormat("底部棱台宽度:{0}|", obj2.Format.ThreeD.BevelBottomInset.ToString());
                            }
                            if (Define1.Contains("高度"))
                            {
                                builder.AppendFormat("底部棱台高度:{0}|", obj2.Format.ThreeD.BevelBottomDepth.ToString());
                            }
                        }
                        // "棱台深度" already contains "深度", so this branch depends only on the longer
                        // key.
                        if (Define1.Contains("深度") && Define1.Contains("棱台深度"))
                        {
                            builder.AppendFormat("深度:{0}|", obj2.Format.ThreeD.Depth.ToString());
                        }
                        if (Define1.Contains("曲面图"))
                        {
                            if (Define1.Contains("曲面图大小"))
                            {
                                builder.AppendFormat("曲面图大小:{0}|", obj2.Format.ThreeD.ContourWidth.ToString());
                            }
                            if (Define1.Contains("曲面图颜色"))
                            {
                                // RGB comes out as a single integer, not separate channels.
                                builder.AppendFormat("曲面图颜色:{0}|", obj2.Format.ThreeD.ContourColor.RGB.ToString());
                            }
                        }
                        if (Define1.Contains("材料"))
                        {
                            builder.AppendFormat("材料:{0}|", obj2.Format.ThreeD.PresetMaterial.ToString());
                        }
                    }
                }
                catch
                {
                    // Any failure while reading discards the entries built so far, so the result
                    // is either complete or only the notice.
                    builder = new StringBuilder(string.Format("图表{0}无效果", str));
                }
            }
            return builder.ToString();
        }
    }
}
