/*
 * Reads the simulated browser configuration and queries it. A static helper loads a text file,
 * optionally Base64-decoded, as lines for visited-URL checks. The instance side reloads the XML
 * file on each query and walks a '^'-separated element path. It keeps only leaf elements whose
 * attributes satisfy '####'-separated conditions, compared after removing spaces and upper-casing,
 * both as stored and after a Base64 decode attempt. Matches collect in a field list that FindNodes
 * clears at the start of every call and returns, so an earlier result is emptied by the next
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Linq;

namespace BrabeRix.Utils
{
    class IeUtils
    {
        private string xmlFile;//xml配置文件目录
        /// <summary>
        /// Filled by the recursive FindNodes overload and returned by reference from the string
        /// overload.
        /// </summary>
        private List<XElement> nodes = new List<XElement>();

        // 将Base64码转换为字符串
        private static string Base64Decode(string strSrc)
        {
            byte[] bt = Convert.FromBase64String(strSrc);
            return Encoding.UTF8.GetString(bt);
        }
        public static string[] ReadFileBase64Decode(string srcFullFilePath)
        {
            UTF8Encoding utf8Encoding = new UTF8Encoding();
            string strInput = ReadFileUtils.ReadFileContent(srcFullFilePath, utf8Encoding);

            // Empty or null content yields an empty array.
            if (string.IsNullOrEmpty(strInput))
            {
                return new string[0];
            }
            else
            {
                // 解析base64码为字符串(若有异常，表示无需转换)
                try
                {
                    strInput = Base64Decode(strInput);
                }
                catch (Exception)
                {
                }

                // Content that is not valid Base64 stays as read. The text is split on CRLF only,
                // with empty lines dropped, so an LF-only file comes back as one line.
                return strInput.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        /// <summary>
        /// 判断url是否在已访问网页中
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static bool IsURLVisited(string srcFullFilePath, string url)
        {
            // Matches whole lines exactly and case-sensitively; a URL that is only part of a line
            // is not found.
            return ReadFileBase64Decode(srcFullFilePath).Contains(url);
        }

        /// <summary>
        /// This constructor throws PingException when IEFile.data is missing. The protected one
        /// skips that check, so a missing file only surfaces when a query calls XElement.Load.
        /// </summary>
        public IeUtils(string filePath)
        {
            string fileName = "IEFile.data";
            this.xmlFile = Path.Combine(filePath, fileName);
            if (!File.Exists(xmlFile))
            {
                throw new PingException("未找到IE仿真配置文件");
            }
        }

        /// <summary>
        /// 读取同样结构的其他仿真配置文件(如OsFile.data)，文件不存在时不报错
        /// </summary>
        protected IeUtils(string filePath, string fileName)
        {
            this.xmlFile = Path.Combine(filePath, fileName);
        }


        /// <summary>
        /// Loads the file from disk on every call, so each query sees the current contents.
        /// </summary>
        private XElement GetOsXmlConfig()
        {
            return XElement.Load(xmlFile);
        }

        /// <summary>
        /// 定制查询节点，根据条件查询相关的节点
        /// </summary>
        /// <param name="nodeNames">节点层级关系,“^”分隔</param>
        /// <param name="condition">条件属性，prek1=$val1$####prek2=$val2$ 通过‘####’分隔串传递条件属性</param>
        /// <returns></returns>
        public List<XElement> FindNodes(string nodeNames, string conditionStr = "")
        {
            nodes.Clear();
            XElement root = this.GetOsXmlConfig();//读取xml配置文件
            List<string> proKeys = nodeNames.Split('^').ToList();//节点层级关系
            string[] condiStrLst = conditionStr.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);//条件属性
            List<KeyValuePair<string, string>> condition = new List<KeyValuePair<string, string>>();
            foreach (string condiStr in condiStrLst)
            {
                // Each condition is split at its first '=', and the stored value keeps that '=':
                // "k=$C$abc" gives key "k" and value "=$C$abc", which IsNodeByCondition strips.
                // Pieces with no '=', or starting with '=', are dropped.
                int idx = condiStr.IndexOf('=');
                if (idx > 0)
                {
                    string key = condiStr.Substring(0, idx);
                    string val = condiStr.Substring(idx);
                    condition.Add(new KeyValuePair<string, string>(key, val));
                }
            }

            this.FindNodes(root, proKeys, 0, condition);
            return this.nodes;
        }

        /// <summary>
        /// 深度遍历XML节点，寻找节点，并根据条件筛选节点属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="nodeProKeys"></param>
        /// <param name="cnt"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public void FindNodes(XElement node, List<string> proKeys, int cnt, List<KeyValuePair<string, string>> condition)
        {
            // cnt indexes the current path segment, and only direct children match it. The
            // exception is the first segment, which falls back to any descendant when the root has
            // no such direct child.
            List<XElement> elements = node.Elements(proKeys[cnt]).ToList();
            if (elements.Count == 0 && cnt == 0)//节点列表
            {
                elements = node.Descendants(proKeys[cnt]).ToList();//此处只能匹配第一个key，层级关系中必需根级唯一
            }
            foreach (XElement element in elements)
            {
                // Conditions are tested only at the last segment. Intermediate elements are
                // descended into unconditionally, so one path can yield elements from several
                // branches.
                if (cnt == proKeys.Count() - 1)
                {
                    //根据条件设置过滤节点属性
                    if (this.IsNodeByCondition(element, condition))
                    {
                        nodes.Add(element);
                    }
                }
                else
                {
                    this.FindNodes(element, proKeys, cnt + 1, condition);
                }
            }
        }
        /// <summary>
        /// 根据条件来，过滤节点，只返回满足条件的节点
        /// prek1=$val1$；prek1=$C$val1$；
        /// </summary>
        /// <param name="e"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private bool IsNodeByCondition(XElement e, List<KeyValuePair<string, string>> condition)
        {
            bool isTrue = true;
            foreach (KeyValuePair<string, string> pair in condition)//循环判断节点是否满足条件
            {
                // A missing attribute fails the node; an empty condition list accepts every leaf
                // element.
                if (e.Attribute(pair.Key) != null)//判断节点是否存在指定属性
                {
                    string cpType = "Equals";//值比较策略
                    string otpVal;//期望值
                    string atpVal;//实际值
                    // "=$C$" selects substring matching and needs at least one character after the
                    // prefix. Anything else is exact matching on the text after '=': "=$val1$"
                    // expects "$VAL1$" after normalisation.
                    if (pair.Value.Length > 4 && pair.Value.Substring(0, 4) == "=$C$")//包含策略
                    {
                        cpType = "Contains";
                        otpVal = this.FormatStrToUpper(pair.Value.Substring(4));
                    }
                    else
                    {
                        otpVal = this.FormatStrToUpper(pair.Value.Substring(1));
                    }
                    atpVal = e.Attribute(pair.Key).Value;
                    string rawVal = this.FormatStrToUpper(atpVal);
                    // 解析base64码为字符串(若有异常，表示无需转换)
                    try
                    {
                        // Attribute values may be stored as Base64; if decoding fails, the raw
                        // value is used. A plain value that merely looks like Base64 (e.g. "News")
                        // still matches through rawVal below.
                        atpVal = this.FormatStrToUpper(Base64Decode(e.Attribute(pair.Key).Value));
                    }
                    catch
                    {
                        atpVal = this.FormatStrToUpper(atpVal);
                    }

                    // A condition passes if either the decoded or the raw normalised value
                    // matches; the first failing condition ends the loop.
                    if ((cpType.Equals("Equals") && (atpVal.Equals(otpVal) || rawVal.Equals(otpVal)))||(cpType.Equals("Contains") && (atpVal.Contains(otpVal) || rawVal.Contains(otpVal))))
                    {
                        continue;
                    }
                }
                isTrue = false;
                break;
            }
            return isTrue;
        }

        /// <summary>
        /// 去除半角及全角空格后转换为大写
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public string FormatStrToUpper(string val)
        {
            // Removes only ASCII spaces and ideographic spaces (U+3000); tabs and other whitespace
            // remain. ToUpper uses the current culture.
            string[] arrVals = { " ", "　" };
            foreach (string space in arrVals)
            {
                val = val.Replace(space, "");
            }
            return val.ToUpper();
        }

        /// <summary>
        /// 获取节点属性值
        /// </summary>
        /// <param name="e"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetAttributeVal(XElement e, string key, string defVal = "")
        {
            // Returns defVal when the attribute is absent; a present but empty attribute gives an
            // empty string.
            string proVal = defVal;
            if (e.Attribute(key) != null)
            {
                proVal = e.Attribute(key).Value.ToString();//获取节点属性值
            }
            return proVal;
        }

    }
}
