/*
 * Walks a chain of property reads, method calls and indexers on a late-bound object, such as a COM
 * object, using Type.InvokeMember and dynamic binding. The caller passes "|"-separated segments
 * and, optionally, a matching "|"-separated parameter string. Each segment's result becomes the
 * target of the next segment, recursively. A segment containing "()" is invoked as a method, with
 * arguments parsed from its parameter segment (split on "," and optionally typed with a prefix
 * such as "int:"). A segment containing "[]" reads a property and then indexes it by one or two
 * numbers. All members are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Collections.Concurrent;

using FileInfo = System.IO.FileInfo;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using FileMode = System.IO.FileMode;
using FileAccess = System.IO.FileAccess;
using StreamReader = System.IO.StreamReader;
using Encoding = System.Text.Encoding;

namespace GalleRio.Utils
{
    /// <summary>
    /// 通过反射调用com对象属性/方法
    /// </summary>
    class ComReflectionUtils
    {       
        /// <summary>
        /// String 分割符(多个属性之间的分隔符)
        /// </summary>
        public const string PROPS_SPLITTER = "|";
        /// <summary>
        /// 多参数分割符
        /// </summary>
        public const string PARAMS_SPLITTER = ",";
        /// <summary>
        /// 参数 数据类型 分割符
        /// </summary>
        public const string PARAMDATATYPE_SPLITTER = ":";
        /// <summary>
        /// Type prefixes that ParseOneParam looks for in the text before the colon of a parameter
        /// such as "int:5".
        /// </summary>
        public const string INTNAME = "int";
        public const string STRINGNAME = "string";
        /// <summary>
        /// Markers inside a chain segment that select a method call ("()") or an indexed property
        /// read ("[]") in JudgeMethodProp.
        /// </summary>
        private const string FLAG_CURVE = "()";
        private const string FLAG_SQUARE = "[]";

        /// <summary>
        /// oValue is wrapped into a one-element argument array, so a null oValue is still sent as
        /// one null argument.
        /// </summary>
        public static object GetProperty(object obj, string sProperty, object oValue)
        {
            object[] oParam = { oValue };
            return obj.GetType().InvokeMember(
                sProperty
                , BindingFlags.GetProperty
                , null
                , obj
                , oParam
                );
        }

        /// <summary>
        /// The array is passed as it is; its elements become the property arguments in order.
        /// </summary>
        public static object GetProperty(object obj, string sProperty, object[] oParam)
        {
            return obj.GetType().InvokeMember(
                sProperty
                , BindingFlags.GetProperty
                , null
                , obj
                , oParam
                );
        }

        /// <summary>
        /// Sends exactly two arguments, for example both indexes of a two-parameter property.
        /// </summary>
        public static object GetProperty(object obj, string sProperty, object oValue1, object oValue2)
        {
            object[] oParam = { oValue1, oValue2 };
            return obj.GetType().InvokeMember(
                sProperty
                , BindingFlags.GetProperty
                , null
                , obj
                , oParam
                );
        }

        /// <summary>
        /// Passes null as the argument array, meaning no arguments; the chain walkers use this for
        /// plain segments.
        /// </summary>
        public static object GetProperty(object obj, string sProperty)
        {
            return obj.GetType().InvokeMember(
                sProperty
                , BindingFlags.GetProperty
                , null
                , obj
                , null
                );
        }

        /// <summary>
        /// 通过属性字符串递归找到最后一个对象
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="lstDescendProps"></param>
        /// <returns></returns>
        private static object GetPropertyByPropNames(object obj, List<string> lstDescendProps)
        {
            if (lstDescendProps == null || lstDescendProps.Count == 0)
            {
                throw new Exception("属性参数错误!");
            }
            // Base case of the recursion: "A|B|C" becomes
            // GetProperty(GetProperty(GetProperty(obj,"A"),"B"),"C").
            if (lstDescendProps.Count == 1)
            {
                return GetProperty(obj, lstDescendProps[0]);
            }
            else
            {
                // Each level copies the remaining names with Skip(1).ToList(). A null intermediate
                // result makes the next obj.GetType() throw NullReferenceException.
                return GetPropertyByPropNames(GetProperty(obj, lstDescendProps[0]), lstDescendProps.Skip(1).ToList());
            }
        }

        /// <summary>
        /// 通过属性字符串递归找到最后一个对象,递归调用属性或方法
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="strProps">属性字符串(拿到com对象,属性间的分隔符定为"|")</param>
        /// <returns></returns>
        public static object GetPropertyByProps(object obj, string strProps)
        {
            // A blank input returns a message string instead of throwing. Text such as "|||"
            // passes this check but splits to an empty list, so it reaches the exception in
            // GetPropertyByPropNames.
            if (string.IsNullOrWhiteSpace(strProps))
            {
                return "传入参数为空(属性值层级列表)";
            }
            else
            {
                // RemoveEmptyEntries drops empty segments, so "A||B" walks only A then B.
                List<string> lstDescendProps = new List<string>(strProps.Split(new string[] { ComReflectionUtils.PROPS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));
                return GetPropertyByPropNames(obj, lstDescendProps);
            }
        }

        /// <summary>
        /// 通过属性字符串递归找到最后一个对象,递归调用属性或方法,带传入参数属性值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="strProps">属性字符串(拿到com对象,属性间的分隔符定为"|")</param>
        /// <param name="strParams">参数字符串(属性间的分隔符定为"|")</param>
        /// <returns></returns>
        public static object GetPropertyByProps(object obj, string strProps, string strParams)
        {
            // Without parameters the plain walk is used, so "()" and "[]" markers are not stripped
            // and are sent to GetProperty as part of the name.
            if (string.IsNullOrWhiteSpace(strParams))
            {
                return GetPropertyByProps(obj, strProps);
            }
            else if (string.IsNullOrWhiteSpace(strProps) || string.IsNullOrWhiteSpace(strParams))
            {
                return "传入参数为空(属性对象链Or调用参数)";
            }
            else
            {
                List<string> lstDescendProps = new List<string>(strProps.Split(new string[] { ComReflectionUtils.PROPS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));
                //将,-->|,区分为函数或属性的多参数分隔符
                List<string> lstParams = new List<string>(strParams.Split(new string[] { ComReflectionUtils.PROPS_SPLITTER }, StringSplitOptions.None));
                return GetPropertyByPropParams(obj, lstDescendProps, lstParams);
            }
        }

        /// <summary>
        /// Pairs property segment i with parameter i. lstParams must have at least as many entries
        /// as lstDescendProps, or lstParams[0] throws ArgumentOutOfRangeException. Extra entries
        /// are ignored.
        /// </summary>
        private static object GetPropertyByPropParams(object obj, List<string> lstDescendProps, List<string> lstParams)
        {
            if (lstDescendProps == null || lstDescendProps.Count == 0)
            {
                throw new Exception("属性参数错误!");
            }
            //取值、非取值
            if (lstDescendProps.Count == 1)
            {
                return JudgeMethodProp(obj, lstDescendProps[0], lstParams[0]);
            }
            else
            {
                return GetPropertyByPropParams(JudgeMethodProp(obj, lstDescendProps[0], lstParams[0]), lstDescendProps.Skip(1).ToList(), lstParams.Skip(1).ToList());
            }
        }

        /// <summary>
        /// 处理多个参数情况
        /// </summary>
        /// <param name="strParam"></param>
        /// <returns></returns>
        public static object[] BuildObjParamByLstParam(string strParam)
        {
            // Without a comma the text becomes exactly one argument. Empty text therefore gives
            // one empty-string argument, not zero arguments.
            if (strParam.IndexOf(ComReflectionUtils.PARAMS_SPLITTER) == -1)
            {
                return new object[] { ParseOneParam(strParam) };
            }
            else
            {
                // Empty pieces are dropped, so "int:1,,x" yields the two arguments 1 and "x".
                List<string> lstParam = new List<string>(strParam.Split(new string[] { ComReflectionUtils.PARAMS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));
                object[] oResult = new object[lstParam.Count];
                int iPos = 0;
                foreach (string strOne in lstParam)
                {
                    oResult[iPos++] = ParseOneParam(strOne);
                }
                return oResult;
            }
        }

        /// <summary>
        /// 转换数据类型
        /// </summary>
        /// <param name="strParam"></param>
        /// <returns></returns>
        private static object ParseOneParam(string strParam)
        {
            // Without a colon the text is passed as a string. The int type is found by Contains
            // on the text before the first colon, so a string value such as "string:print" stays
            // a string.
            if (strParam.IndexOf(ComReflectionUtils.PARAMDATATYPE_SPLITTER) == -1)
            {
                return strParam;
            }
            else if (strParam.Substring(0, strParam.IndexOf(ComReflectionUtils.PARAMDATATYPE_SPLITTER)).Contains(ComReflectionUtils.INTNAME))
            {
                // "int:42" gives 42. A non-numeric value such as "int:abc" makes Convert.ToInt32
                // throw FormatException.
                return Convert.ToInt32(strParam.Substring(strParam.IndexOf(ComReflectionUtils.PARAMDATATYPE_SPLITTER) + 1));
            }
            else if (strParam.Contains(ComReflectionUtils.STRINGNAME))
            {
                return Convert.ToString(strParam.Substring(strParam.IndexOf(ComReflectionUtils.PARAMDATATYPE_SPLITTER) + 1));
            }
            else if (strParam.Contains("object"))
            {
                return strParam.Substring(strParam.IndexOf(ComReflectionUtils.PARAMDATATYPE_SPLITTER) + 1);
            }
            // Any other prefix, such as "double:1.5", is returned whole with its prefix.
            return strParam;
        }

        //判断属性
        private static dynamic JudgeMethodProp(object obj,string propMethodName,string paramVal)
        {           
            if (propMethodName.IndexOf(ComReflectionUtils.FLAG_CURVE) != -1)
            {
                //【调用方法】、函数调用传参
                return InvokeMethod(obj, propMethodName.Replace(ComReflectionUtils.FLAG_CURVE, ""), ComReflectionUtils.BuildObjParamByLstParam(paramVal));
            }
            else if (propMethodName.IndexOf(ComReflectionUtils.FLAG_SQUARE) != -1)
            {
                // The property is read without arguments, then indexed through dynamic binding.
                // Convert.ToInt16 throws OverflowException for values outside -32768..32767.
                dynamic objTemp = GetProperty(obj, propMethodName.Replace(ComReflectionUtils.FLAG_SQUARE, ""));
                int ownerIndex = paramVal.IndexOf(ComReflectionUtils.PARAMS_SPLITTER);
                if (ownerIndex == -1)
                {
                    return objTemp[Convert.ToInt16(paramVal)];
                }
                else
                {
                    List<string> indexStrs = new List<string>(paramVal.Split(new string[] { ComReflectionUtils.PARAMS_SPLITTER }, StringSplitOptions.RemoveEmptyEntries));
                    // Text such as "3," splits to one entry and "1,2,3" to three, so both throw
                    // here.
                    if (indexStrs.Count != 2)
                    {
                        throw new PingException("参数错误，只支持最大2位参数！");
                    }
                    else
                    {
                        // The two values are applied as successive single indexers: "2,5" gives
                        // objTemp[2][5], not objTemp[2,5].
                        return objTemp[Convert.ToInt16(indexStrs[0])][Convert.ToInt16(indexStrs[1])];
                    }
                }
            }
            else
            {
                //【获取属性】
                return GetProperty(obj, propMethodName);
            }
        }

        /// <summary>
        /// 调用com对象的方法
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sProperty"></param>
        /// <param name="oParam"></param>
        /// <returns></returns>
        private static dynamic InvokeMethod(object obj, string sProperty, object[] oParam)
        {
            // JudgeMethodProp calls this overload; each element of oParam is one method argument,
            // and a null array means none.
            return obj.GetType().InvokeMember(
                sProperty
                , BindingFlags.InvokeMethod
                , null
                , obj
                , oParam
                );
        }
        /// <summary>
        /// Wraps a single value as the only argument. An object[] argument binds to the overload
        /// above instead, because C# prefers the more specific parameter type.
        /// </summary>
        private static object InvokeMethod(object obj, string sProperty, object oValue)
        {
            object[] oParam = { oValue };
            return obj.GetType().InvokeMember(
                sProperty
                , BindingFlags.InvokeMethod
                , null
                , obj
                , oParam
                );
        }
    }
}
