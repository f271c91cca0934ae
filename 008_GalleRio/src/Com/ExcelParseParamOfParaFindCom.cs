/*
 * Provides COM-based helpers for Excel lookup parameters: splitting A1-style cell references into
 * row digits and column letters, testing a cell's formula against a keyword condition, reading
 * SmartArt layout and node text as "label:value" strings, and turning a BorderEnu setting into
 * Excel's XlBordersIndex. The class extends AbstractExcelParseParamOfParaFind, so its BorderType
 * can be passed to GetBorderStyle. The two SmartArt readers read Define1, Define2 and Define3, so
 * those values decide what they return. Each reader also writes a description or an error text
 * into its ref msg argument. ReadRow and ReadCol are static and share no state.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Windows;

namespace GalleRio.Com
{
    /// <summary>
    /// 代表Excel表格参数中，查找参数Com组件
    /// </summary>
    internal partial class ExcelParseParamOfParaFindCom : ParseParam.AbstractExcelParseParamOfParaFind
    {
        /// <summary>
        /// 读取行号
        /// </summary>
        public static string ReadRow(string cell)
        {
            // Uppercasing first lets lowercase letters be removed too; the loop then strips every
            // ASCII letter A–Z (codes 65–90) and leaves other characters alone. Example: "b12"
            // becomes "B12" and then "12", while "$B$12" becomes "$$12".
            string s = cell.ToUpper();
            for (int i = 65; i <= 90; i++)
            {
                if (s.Contains(Convert.ToChar(i).ToString()))
                {
                    s = s.Replace(Convert.ToChar(i).ToString(), "");
                }
            }

            return s;
        }

        /// <summary>
        /// 判断单元格是否包含公式
        /// </summary>
        bool IsContainsFormula(Microsoft.Office.Interop.Excel.Range range, string condition)
        {
            bool result = false;

            if (!string.IsNullOrWhiteSpace(condition))
            {
                // When a condition is given, a cell without a formula fails because result stays
                // false.
                if (range.HasFormula == true)
                {
                    // Starts as true, so a condition made only of separators (for example "####")
                    // yields no groups and matches any formula cell.
                    result = true;

                    // Groups separated by "####" must all match (AND), and within a group the
                    // alternatives separated by "|" need only one match (OR). Example:
                    // "SUM|AVERAGE####A1" matches "=SUM(A1:B2)".
                    foreach (string con in condition.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        bool bcontain = false;
                        string[] temp1 = con.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        string temp2 = range.FormulaLocal.ToString();

                        for (int j = 0; j < temp1.Count(); j++)
                        {
                            // Spaces are removed and both sides are uppercased, so "sum( a1"
                            // matches "=SUM(A1:B2)".
                            if (temp2.Replace(" ", "").ToUpper().Contains(temp1[j].Replace(" ", "").ToUpper()) == true)
                            {
                                bcontain = true;
                                break;
                            }
                        }

                        if (bcontain == false)
                        {
                            // The first group with no matching alternative ends the check.
                            return false;
                        }
                    }
                }


            }
            else
            {
                // An empty or whitespace condition matches any cell, whether or not it has a
                // formula.
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 读取智能图形的属性
        /// </summary>
        string SmartArtAttr(Microsoft.Office.Core.SmartArt sa, ref string msg)
        {
            string temp1 = "";

            // The layout name is added only when Define1 contains "布局". Otherwise the result is
            // empty, but msg is still set to Define1.
            if (Define1.Contains("布局"))
            {
                temp1 += "布局:" + sa.Layout.Name + "|";
            }

            msg = Define1;

            // Trimming removes the trailing separator, so one entry returns "布局:<name>".
            return temp1.Trim(new char[] { '|' });
        }

        /// <summary>
        /// 读取节点文本属性
        /// </summary>
        string NodeTextAttr(Microsoft.Office.Core.SmartArt sa, ref string msg)
        {
            // Define2 picks the 1-based top-level node and defaults to 1 when empty. A non-numeric
            // value makes Convert.ToInt32 throw.
            int value = string.IsNullOrEmpty(Define2) ? 1 : Convert.ToInt32(Define2);

            // An index above the node count returns an empty string with an error text in msg.
            if (sa.Nodes.Count < value)
            {
                msg = "要找的节点不存在！";
                return string.Empty;
            }

            string temp1 = "";

            Microsoft.Office.Core.SmartArtNode node = null;

            // Without Define3 the top-level node itself is used. Otherwise Define3 selects a child
            // of that node, with the same count check.
            if (string.IsNullOrWhiteSpace(Define3))
            {
                node = sa.Nodes[value];
            }
            else
            {
                int value2 = Convert.ToInt32(Define3);

                if (sa.Nodes[value].Nodes.Count < value2)
                {
                    msg = "要找的节点" + value.ToString() + "-" + Define3 + "不存在！";
                    return string.Empty;
                }

                node = sa.Nodes[value].Nodes[value2];
            }

            if (Define1.Contains("节点文本"))
            {
                temp1 += "文本:" + node.TextFrame2.TextRange.Text + "|";
            }

            // Example: Define2 "2", Define3 "3" and Define1 "节点文本" give msg "节点2-3：节点文本" and a
            // return of "文本:" followed by that child's text.
            msg = "节点" + value.ToString() + (string.IsNullOrEmpty(Define3) ? "" : ("-" + Define3)) + "：" + Define1;

            return temp1.Trim(new char[] { '|' });
        }


        /// <summary>
        /// 获取边框样式
        /// </summary>
        public static Microsoft.Office.Interop.Excel.XlBordersIndex GetBorderStyle(BorderEnu BEnu)
        {
            // A BorderEnu value not listed below leaves this default-constructed enum value as the
            // result.
            Microsoft.Office.Interop.Excel.XlBordersIndex ltb = new Microsoft.Office.Interop.Excel.XlBordersIndex();

            switch (BEnu)
            {
                // XlInBorder and xlInsideHorizontal both map to xlInsideHorizontal.
                case BorderEnu.XlInBorder:
                    ltb = Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlInsideHorizontal:
                    ltb = Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlinsidevertical:
                    ltb = Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideVertical;
                    break;
                case BorderEnu.xldiagonaldown:
                    ltb = Microsoft.Office.Interop.Excel.XlBordersIndex.xlDiagonalDown;
                    break;
                case BorderEnu.xldiagonalup:
                    ltb = Microsoft.Office.Interop.Excel.XlBordersIndex.xlDiagonalUp;
                    break;
                case BorderEnu.xledgebottom:
                    ltb = Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom;
                    break;
                case BorderEnu.xledgeleft:
                    ltb = Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft;
                    break;
                case BorderEnu.xledgeright:
                    ltb = Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight;
                    break;
                case BorderEnu.xledgetop:
                    ltb = Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop;
                    break;
            }

            return ltb;
        }


        /// <summary>
        /// 读取列号
        /// </summary>
        public static string ReadCol(string cell)
        {
            // Strips the digits 0–9, so the column letters and any other characters remain.
            // Example: "ab12" becomes "AB", and "$AB$12" becomes "$AB$".
            string s = cell.ToUpper();
            for (int j = 0; j <= 9; j++)
            {
                s = s.Replace(j.ToString(), "");
            }

            return s;
        }
    }
}
