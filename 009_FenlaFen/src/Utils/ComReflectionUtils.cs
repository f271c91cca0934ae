/*
 * Walks a chain of properties, indexers and methods on an object through late-bound reflection,
 * driven by one pipe-separated string that names each step and, optionally, a second one that
 * gives each step's arguments. The public GetPropertyByProps overloads split these strings and
 * pass the lists to recursive walkers, which resolve the first step, then recurse on its result
 * with the rest of both lists. When arguments are given, a step ending in "()" is invoked as a
 * method, one ending in "[]" is read as a collection and indexed, and any other is read as a plain
 * property. Argument text becomes objects through BuildObjParamByLstParam and ParseOneParam.
 * SetKsAnswer and SetKsAnswerWithParam run a lookup delegate and store its result as text on an
 * answer object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FenlaFen.Utils
{
    partial class ComReflectionUtils
    {
        /// <summary>
        /// Separates steps in the property chain and, in the same positions, the argument groups of
        /// the parameter string.
        /// </summary>
        public const string PROPS_SPLITTER = "|";
        public const string PARAMS_SPLITTER = ",";
        /// <summary>
        /// Separates a type prefix from its value inside one argument, as in int:3.
        /// </summary>
        public const string PARAMDATATYPE_SPLITTER = ":";
        public const string INTNAME = "int";
        public const string STRINGNAME = "string";
        /// <summary>
        /// Suffix that marks a step as a method call; it is removed from the name before invoking.
        /// </summary>
        private const string FLAG_CURVE = "()";
        /// <summary>
        /// Suffix that marks a step as a collection to be indexed with the step's argument text.
        /// </summary>
        private const string FLAG_SQUARE = "[]";


        #region 封装反射函数

        /// <summary>
        /// 带单个参数获取属性值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sProperty"></param>
        /// <param name="oValue"></param>
        /// <returns></returns>
        private static Object GetProperty(Object obj, string sProperty, Object oValue)
        {
            // The single value is wrapped as a one-element argument array, so InvokeMember passes
            // it to a parameterized property or indexer.
            Object[] Params = new Object[] { oValue };

            return obj.GetType().InvokeMember(sProperty, System.Reflection.BindingFlags.GetProperty, null, obj, Params);
        }

        /// <summary>
        /// 带参数数组获取属性值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sProperty"></param>
        /// <param name="oParam"></param>
        /// <returns></returns>
        private static Object GetProperty(Object obj, string sProperty, object[] oParam)
        {
            return obj.GetType().InvokeMember(sProperty, System.Reflection.BindingFlags.GetProperty, null, obj, oParam);
        }

        /// <summary>
        /// 带两个参数获取属性值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sProperty"></param>
        /// <param name="oValue1"></param>
        /// <param name="oValue2"></param>
        /// <returns></returns>
        private static Object GetProperty(Object obj, string sProperty, Object oValue1, Object oValue2)
        {
            Object[] Params = new Object[] { oValue1, oValue2 };

            return obj.GetType().InvokeMember(sProperty, System.Reflection.BindingFlags.GetProperty, null, obj, Params);
        }

        /// <summary>
        /// 基础获取值函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sProperty"></param>
        /// <returns></returns>
        private static Object GetProperty(Object obj, string sProperty)
        {
            // A null argument array asks InvokeMember for a parameterless property get.
            Object[] Params = null;

            return obj.GetType().InvokeMember(sProperty, System.Reflection.BindingFlags.GetProperty, null, obj, Params);
        }

        /// <summary>
        /// 根据属性队列获取值
        /// </summary>
        /// <param name="obj">对象类型</param>
        /// <param name="lstDescendProps">无限级属性(外系->内系)</param>
        /// <returns>指定的属性</returns>
        private static Object GetPropertyByPropNames(object obj, List<String> lstDescendProps)
        {
            // An empty list throws; recursion ends when one name is left.
            if (lstDescendProps == null || lstDescendProps.Count == 0)
            {
                throw new Exception("属性参数错误!");
            }

            if (lstDescendProps.Count == 1)
            {
                return GetProperty(obj, lstDescendProps[0]);
            }
            else
            {
                // Each level resolves the first name and recurses on that result with a fresh copy
                // of the remaining names, so a chain of n steps makes n-1 lists.
                return GetPropertyByPropNames(GetProperty(obj, lstDescendProps[0]), lstDescendProps.Skip(1).ToList());
            }
        }


        /// <summary>
        /// 根据属性字符串获取相关对象
        /// </summary>
        /// <param name="obj">对象类型</param>
        /// <param name="strProps">属性字符串．例如xls.Sheet1 => xls|Sheet1</param>
        /// <returns>属性对象</returns>
        public static Object GetPropertyByProps(object obj, string strProps)
        {
            if (string.IsNullOrWhiteSpace(strProps))
            {
                throw new Exception("传入参数为空(属性值层级列表)");
            }

            // RemoveEmptyEntries drops blank steps, so "A||B" gives the two steps A and B.
            List<string> lstProps = new List<string>(strProps.Split(new string[] { PROPS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));
            try
            {
                return GetPropertyByPropNames(obj, lstProps);
            }
            catch (Exception ex)
            {
                // Rewraps any failure with the full chain text so the caller can see which path
                // failed; only the inner message is carried over.
                throw new Exception(string.Format("属性{0}。错误信息:{1}", strProps, ex.Message));
            }
        }

        /// <summary>
        /// 根据属性字符串获取相关对象
        /// </summary>
        /// <param name="obj">对象类型</param>
        /// <param name="strProps">属性字符串．例如xls.Sheet1 => xls|Sheet1</param>
        /// <param name="strParams">方法和属性的参数值．例如xls.Sheet1 => null|sheet1</param>
        /// <returns>属性对象</returns>
        public static Object GetPropertyByProps(object obj, string strProps, string strParams)
        {
            if (!string.IsNullOrWhiteSpace(strParams))
            {
                if (string.IsNullOrWhiteSpace(strProps) || string.IsNullOrWhiteSpace(strParams))
                {
                    throw new Exception("传入参数为空(属性对象链Or调用参数)");
                }

                // Blank steps are dropped here, but blank argument slots are kept below, so an
                // empty step in strProps shifts which argument group each later step receives.
                List<String> lstDescendProps = new List<string>(strProps.Split(new string[] { PROPS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));
                // StringSplitOptions.None keeps empty slots so positions stay aligned with steps:
                // props "Sheets|Item()" with params "|1" gives ["", "1"], so Sheets gets no
                // argument and Item gets 1.
                List<String> lstParams = new List<string>(strParams.Split(new string[] { PROPS_SPLITTER }, StringSplitOptions.None));

                try
                {
                    return GetPropertyByPropParams(obj, lstDescendProps, lstParams);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("属性{0}、属性参数{1}。错误信息:{2}", strProps, strParams, ex.Message));
                }
            }
            else
            {
                // Without arguments the plain walker is used, which reads every step as a property
                // and does not treat "()" or "[]" specially.
                return GetPropertyByProps(obj, strProps);
            }
        }

        /// <summary>
        /// 根据属性队列获取值
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="lstDescendProps">无限级属性(外系->内系)</param>
        /// <param name="lstParams">参数</param>
        /// <returns>指定的属性</returns>
        private static Object GetPropertyByPropParams(object obj, List<String> lstDescendProps, List<String> lstParams)
        {
            if (lstDescendProps == null || lstDescendProps.Count == 0)
            {
                throw new Exception("属性参数错误!");
            }

            if (lstDescendProps.Count == 1)
            {
                // Every step needs an argument slot; a params list shorter than the step list
                // makes this index throw, and the error is wrapped above.
                return JudgeMethodProp(obj, lstDescendProps[0], lstParams[0]);
            }
            else
            {
                return GetPropertyByPropParams(JudgeMethodProp(obj, lstDescendProps[0], lstParams[0]),
                    lstDescendProps.Skip(1).ToList(),
                    lstParams.Skip(1).ToList());
            }
        }

        /// <summary>
        /// 根据此参数列表创建对应参数
        /// </summary>
        /// <param name="strParam">字符串类型参数列表</param>
        /// <returns>函数调用参数列表</returns>
        private static object[] BuildObjParamByLstParam(string strParam)
        {
            // Text without a comma is a single argument.
            int nIndex = strParam.IndexOf(",");
            if (nIndex == -1)
            {
                return new object[] { ParseOneParam(strParam) };
            }

            // Empty pieces are dropped, so "int:1,,int:2" yields the two arguments 1 and 2.
            List<String> lstDescendProps = new List<string>(strParam.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
            object[] obj = new object[lstDescendProps.Count];
            int nIndicate = 0;
            foreach (var strParamT in lstDescendProps)
            {
                obj[nIndicate++] = ParseOneParam(strParamT);
            }

            return obj;
        }

        /// <summary>
        /// 解析单个参数
        /// </summary>
        /// <param name="strParam">参数字符串</param>
        /// <returns>对应的变量类型</returns>
        private static Object ParseOneParam(string strParam)
        {
            int nIndex = strParam.IndexOf(":");
            if (nIndex == -1)
            {
                // Without a colon the text is passed as a string, so "5" arrives as the string
                // "5", not as an int.
                return strParam;
            }
            else if (strParam.Substring(0, nIndex).Contains(INTNAME))
            {
                return Convert.ToInt32(strParam.Substring(nIndex + 1));
            }
            else if (strParam.Contains(STRINGNAME))
            {
                return Convert.ToString(strParam.Substring(nIndex + 1));
            }
            else if (strParam.Contains("object"))
            {
                return strParam.Substring(nIndex + 1);
            }

            // A prefix matching no case returns the whole text, so "bool:true" is passed as
            // "bool:true".
            return strParam;
        }


        /// <summary>
        /// 根据属性获取内容
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="propMethodName">属性名称(先获取属性名称,再获取属性值)</param>
        /// <param name="paramVal">传入返回对象值的参数</param>
        /// <returns>属性值或者函数返回值</returns>
        private static Object JudgeMethodProp(Object obj, string propMethodName, string paramVal)
        {
            // 判断并返回
            if (propMethodName.IndexOf(FLAG_CURVE) != -1)
            {
                // An empty argument slot calls the method with no arguments.
                if (string.IsNullOrEmpty(paramVal))
                {
                    return InvokeMethod(obj, propMethodName.Replace(FLAG_CURVE, ""), new Object[] { });
                }
                else
                {
                    return InvokeMethod(obj, propMethodName.Replace(FLAG_CURVE, ""), BuildObjParamByLstParam(paramVal));
                }
            }
            else if (propMethodName.IndexOf(FLAG_SQUARE) != -1)
            {
                // The result is held as dynamic so Count and the indexer are resolved at run time
                // on whatever collection comes back; paramVal must be non-null in this branch.
                dynamic rObj = GetProperty(obj, propMethodName.Replace(FLAG_SQUARE, ""));

                // 判断是否获取集合中的单个值　
                int nIndex = paramVal.IndexOf(",");
                // Indexes are parsed with Convert.ToInt16, so they must fit in a short; an index
                // above Count throws PingException before indexing.
                if (nIndex == -1)
                {
                    // 判断访问范围是否在集合内
                    if (Convert.ToInt16(paramVal) > rObj.Count) 
                    {
                        throw new PingException("指定参数在作答文件中不能获取值！");
                    }
                    return rObj[Convert.ToInt16(paramVal)];
                }
                else
                {
                    // 判断是否获取集合中的多个值　
                    List<String> lstRows = new List<string>(paramVal.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    // Exactly two indexes are accepted, "2,3" reading rObj[2][3]; any other count
                    // throws.
                    if (lstRows.Count != 2)
                    {
                        throw new PingException("参数错误，只支持最大2位参数！");
                    }
                    return rObj[Convert.ToInt16(lstRows[0])][Convert.ToInt16(lstRows[1])];
                }
            }
            else
            {
                // A plain property ignores paramVal.
                return GetProperty(obj, propMethodName);
            }
        }

        /// <summary>
        /// 带参数数组调用方法
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sProperty"></param>
        /// <param name="oParam"></param>
        /// <returns></returns>
        private static Object InvokeMethod(Object obj, string sProperty, Object[] oParam)
        {
            // Late-bound method call; InvokeMember picks the overload that matches the runtime
            // types of oParam, so int and string arguments from ParseOneParam select different
            // overloads.
            return obj.GetType().InvokeMember(sProperty, BindingFlags.InvokeMethod, null, obj, oParam);
        }

        /// <summary>
        /// 带单个参数调用方法
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sProperty"></param>
        /// <param name="oValue"></param>
        /// <returns></returns>
        private static Object InvokeMethod(Object obj, string sProperty, Object oValue)
        {
            Object[] Params = new Object[] { oValue };

            return obj.GetType().InvokeMember(sProperty, BindingFlags.InvokeMethod, null, obj, Params);
        }

        #endregion

        /// <summary>
        /// 设值
        /// </summary>
        /// <param name="ksAnswer"></param>
        /// <param name="func"></param>
        /// <param name="obj"></param>
        /// <param name="prop"></param>
        /// <param name="propVal"></param>
        public static void SetKsAnswerWithParam(KsAnswerOfString ksAnswer, Func<object, string, string, object> func, object obj, string prop, string propVal)
        {
            // The delegate matches the three-string GetPropertyByProps overload; Convert.ToString
            // turns a null result into an empty string.
            ksAnswer.KsAnswerTxt = Convert.ToString(func(obj, prop, propVal));
        }

        /// <summary>
        /// 设值
        /// </summary>
        /// <param name="ksAnswer"></param>
        /// <param name="func"></param>
        /// <param name="obj"></param>
        /// <param name="prop"></param>
        public static void SetKsAnswer(KsAnswerOfString ksAnswer, Func<object, string, object> func, object obj, string prop)
        {
            // The delegate matches the two-argument GetPropertyByProps overload, which reads each
            // step as a plain property.
            ksAnswer.KsAnswerTxt = Convert.ToString(func(obj, prop));
        }
    }
}
