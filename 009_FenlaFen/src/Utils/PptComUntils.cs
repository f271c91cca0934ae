/*
 * Builds readable text from PowerPoint COM objects. GetEffectOption describes a spin animation's
 * angle and direction. GetObjPropValueByReflection reads a named member of any object as a string:
 * it looks for a public property first, then a non-public field, and turns any failure into a
 * PingException. The two methods share no state.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Linq;
using System.Reflection;

namespace FenlaFen.Utils
{
    partial class PptComUntils
    {

        /// <summary>
        /// 获取动画效果选项信息
        /// </summary>
        /// <param name="effect"></param>
        /// <param name="propName"></param>
        /// <returns></returns>
        public static string GetEffectOption(Effect effect, string propName)
        {
            // Every result starts with this prefix, so effects other than spin return only the
            // prefix.
            string str_effectOption = "效果选项：";
            //这里需要分别处理每一种情况。(微软有文档可以具体查看支持哪些元素)
            //陀螺旋转效果
            if (effect.EffectType.Equals(MsoAnimEffect.msoAnimEffectSpin))
            {

                // The sign of Amount gives the spin direction, and its size gives the angle in
                // degrees.
                float spincontrol = effect.EffectParameters.Amount;

                if (propName.Contains("数量"))
                {
                    string str1 = "";

                    // Convert.ToInt32 rounds, so 359.6 maps to the 360 case, and taking the
                    // absolute value sends both -180 and 180 to the half-turn label.
                    switch (Convert.ToInt32(Math.Abs(spincontrol)))
                    {
                        case 90:
                            str1 = "四分之一旋转";
                            break;
                        case 180:
                            str1 = "半旋转";
                            break;
                        case 360:
                            str1 = "完全旋转";
                            break;
                        case 720:
                            str1 = "旋转两周";
                            break;
                        // Any other angle, for example 45, gets the custom label.
                        default:
                            str1 = "自定义";
                            break;
                    }
                    str_effectOption += str1;
                }

                if (propName.Contains("方向"))
                {
                    // A space goes between the two labels only when the amount label was also
                    // written.
                    str_effectOption += propName.Contains("数量") ? " " : "";
                    // Zero counts as counterclockwise, so -90 with both keywords gives the
                    // quarter-turn label, a space, then counterclockwise.
                    str_effectOption += spincontrol > 0 ? "顺时针" : "逆时针";
                }
            }
            return str_effectOption;
        }

        /// <summary>
        /// 根据属性名获取相应的属性值。
        /// 哪些类型是可以获取到的可以通过更改此方法支持。
        /// 核心是反射的使用，主要时为了不写大量的switch语句。
        /// 可以使用缓存策略加快速度。
        /// 缺点是必须为属性名称和方法中提到的名称一致。
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetObjPropValueByReflection(string fieldName, object obj)
        {
            try
            {
                Type type = obj.GetType();

                System.Reflection.PropertyInfo[] Pinfo = type.GetProperties();
                // Only public properties are scanned, and the first exact-name match is returned.
                foreach (System.Reflection.PropertyInfo Info in Pinfo)
                {
                    // 注意下面的区分大小写
                    if (Info.Name == fieldName)
                    {
                        return Convert.ToString(Info.GetValue(obj, null));
                    }
                }

                if (type != null)
                {
                    // Non-public instance or static fields are tried second.
                    var field = type.GetField(fieldName,
                        BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
                    if (field != null)
                    {
                        return Convert.ToString(field.GetValue(obj));
                    }
                }

                var proj = type.GetProperty(fieldName).GetValue(obj, null);
                string strValue = Convert.ToString(proj);
                // An empty converted value becomes null here, but the two earlier return paths can
                // still return an empty string.
                if (string.IsNullOrEmpty(strValue))
                {
                    return null;
                }
                return strValue;
            }
            catch
            {
                // Any failure, including a null obj, is rethrown as a PingException naming the
                // field, and the original exception is not kept.
                throw (new PingException("获取属性‘" + fieldName + "’值时失败。"));
            }
        }
    }
}
