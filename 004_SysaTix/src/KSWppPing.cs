using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MinoNex;
using RalvaLin.Utils;
using SysaTix.ParseParam;
using Pt = PowerPoint;

namespace SysaTix
{
    /// <summary>
    /// 读取评分约定，评分(WPS演示文稿，SlideFind 题型)
    /// Set TestPath, GetTotalScore, AnsCont and optionally AllGM, call Ping, then read ShowErr,
    /// GradingMessage and PingInfo. The rule trees are evaluated and reported by KSWpsPing's
    /// helpers, so the WPS entry classes grade and report alike.
    /// </summary>
    public class KSWppPing
    {
        /// <summary>
        /// Ping appends a trailing separator to this in place.
        /// </summary>
        private string m_TestPath = "";
        private float m_GetTotalScore = 0.0f;
        private string m_ShowErr = "";
        private string m_GradingMessage = "";
        private string m_AnsCont = "";
        /// <summary>
        /// Stays null when Ping returns before scoring, that is, on a missing folder or a parse
        /// failure.
        /// </summary>
        private ArrayList m_PingInfo = null;
        private bool m_AllGM = false;
        /// <summary>
        /// Set for each group by GetOperObjectByType and released by CloseApp in that group's
        /// finally.
        /// </summary>
        private Pt._Application objAppWpp = null;

        /// <summary>
        /// 被评分的文件所在路径
        /// </summary>
        public string TestPath
        {
            set { m_TestPath = value; }
        }
        /// <summary>
        /// 此题的得分
        /// </summary>
        public float GetTotalScore
        {
            set { m_GetTotalScore = value; }
        }
        /// <summary>
        /// 标准答案内容
        /// </summary>
        public string AnsCont
        {
            set { m_AnsCont = value; }
        }
        /// <summary>
        /// 显示错误评分标准
        /// </summary>
        public bool AllGM
        {
            set { m_AllGM = value; }
        }
        /// <summary>
        /// 获得失败信息
        /// </summary>
        public string ShowErr
        {
            get { return m_ShowErr; }
        }
        public string GradingMessage
        {
            get { return m_GradingMessage; }
        }
        public ArrayList PingInfo
        {
            get { return m_PingInfo; }
        }

        /// <summary>
        /// 评判
        /// 文件夹不存在返回 0，评分约定解析失败或评分组异常返回 -1
        /// </summary>
        public float Ping()
        {
            // Scores add up in decimal and become float only on return.
            decimal d_GetScore = 0;
            try
            {
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(d_GetScore);
                }
                // Changed in place, so a repeated Ping finds the separator already there.
                if (!m_TestPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    m_TestPath += Path.DirectorySeparatorChar;
                }

                List<ScorePointGroup> spGroups = ReadXMLAnsCont(m_AnsCont);
                if (spGroups == null)
                {
                    // ReadXMLAnsCont has already written the reason into ShowErr.
                    return -1;
                }
                if (spGroups.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                // Each point is worth its weight over the sum of all weights, times the total.
                decimal totalWeight = 0;
                // With weights 2 and 3 and a total score of 10, the points are worth 4 and 6. A
                // total weight of 0 makes each point's division throw, and the point is reported
                // with score 0.
                foreach (ScorePointGroup spGroup in spGroups)
                {
                    foreach (ScorePointDefine scorePoint in spGroup.ScorePointDefineLst)
                    {
                        totalWeight += KSWpsPing.GetTotalWeight(scorePoint.MarkRule);
                    }
                }

                // One entry per group: file name, parse kind, one entry per scoring point, and an
                // error message last if the group failed.
                m_PingInfo = new ArrayList();
                int spGroupCount = 0;
                bool groupFailed = false;
                foreach (ScorePointGroup spGroup in spGroups)
                {
                    spGroupCount++;
                    ArrayList groupPingRtn = new ArrayList();
                    groupPingRtn.Add(spGroup.FileName);
                    // Only a label for the report; the file is opened through WPS whatever
                    // ParseType is.
                    groupPingRtn.Add(spGroup.ParseType == 1 ? "Com" : "OpenXML");
                    try
                    {
                        string achieveFile = GetAchieveFile(spGroup.FileName);
                        object operObject = GetOperObjectByType(achieveFile);

                        int spCount = 0;
                        foreach (ScorePointDefine scorePoint in spGroup.ScorePointDefineLst)
                        {
                            spCount++;
                            // Each point adds its score to d_GetScore through ref.
                            groupPingRtn.Add(PingScorePoint(operObject, achieveFile, scorePoint, totalWeight, spGroupCount, spCount, ref d_GetScore));
                        }
                        try
                        {
                            // Closed before CloseApp quits the application. Errors here are
                            // ignored, so the group's points still count.
                            Pt._Presentation presentation = operObject as Pt._Presentation;
                            if (presentation != null)
                            {
                                presentation.Close();
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch (PingException thX)
                    {
                        // A PingException, such as a missing, empty or oversized file, fails only
                        // this group; points already scored keep counting and the total is not set
                        // to -1.
                        m_ShowErr += string.Format("第 {0} 组，{1}。\r\n", spGroupCount, thX.Message);
                        groupPingRtn.Add(thX.Message);
                    }
                    catch (Exception ex)
                    {
                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常，详细信息如下：{1}\r\n", spGroupCount, ex.Message);
                        groupPingRtn.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");
                        // Any other exception makes the whole result -1. Later groups still run
                        // and are reported, but their scores do not change the result.
                        d_GetScore = -1;
                        groupFailed = true;
                    }
                    finally
                    {
                        // In finally, so the report entry is kept and WPS is closed even after a
                        // failure.
                        m_PingInfo.Add(groupPingRtn);
                        CloseApp();
                    }
                }
                if (groupFailed)
                {
                    d_GetScore = -1;
                }
                // Built after all groups, from PingInfo.
                m_GradingMessage += KSWpsPing.ReplaceMessage(m_PingInfo, m_AllGM);
            }
            catch (Exception ex)
            {
                m_ShowErr += "评分程序发生异常，详细信息如下：" + ex.Message;
                d_GetScore = -1;
            }
            return Convert.ToSingle(d_GetScore);
        }

        /// <summary>
        /// 找到评分文件：名称不符时取同名前缀、同扩展名且去掉空格后相符的文件，否则取第一个
        /// </summary>
        private string GetAchieveFile(string fileName)
        {
            string achieveFile = Path.Combine(m_TestPath, fileName);
            if (string.IsNullOrEmpty(fileName) || !File.Exists(achieveFile))
            {
                // Splits at the first dot: "Report.v2.pptx" gives the pattern "Report*.v2.pptx".
                int endIndex = fileName.IndexOf(".");
                if (endIndex < 0) endIndex = fileName.Length;
                string strFileName = fileName.Substring(0, endIndex);
                string strFileExt = fileName.Substring(endIndex);
                FileInfo[] fis = new DirectoryInfo(m_TestPath).GetFiles(strFileName + "*" + strFileExt);
                foreach (FileInfo fi in fis)
                {
                    // Spaces are removed before comparing, so "MyDoc .pptx" is taken for
                    // "MyDoc.pptx".
                    string name = fi.Name.Replace(" ", "");
                    if (name.Equals(fileName, StringComparison.OrdinalIgnoreCase)
                        || name.Equals(fileName + strFileExt, StringComparison.OrdinalIgnoreCase))
                    {
                        achieveFile = fi.FullName;
                        break;
                    }
                }
                if (!File.Exists(achieveFile))
                {
                    if (fis.Length == 0)
                    {
                        throw new PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", fileName));
                    }
                    // Without an exact match, the first file the pattern finds is taken, in the
                    // order GetFiles returns, which is not sorted.
                    achieveFile = Path.Combine(m_TestPath, fis[0].Name);
                }
            }

            long fileSize = new FileInfo(achieveFile).Length;
            if (fileSize == 0)
            {
                throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", fileName));
            }
            // 100 MiB: 104857600 bytes passes, one byte more is rejected.
            if (fileSize / 1024.00 / 1024.00 > 100)
            {
                throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", fileName));
            }
            return achieveFile;
        }

        /// <summary>
        /// 评分点评分：一个规则取其分值，And 取组分值且须全部满足，Or 取第一个满足的规则的分值
        /// 返回评分点信息 [WepName, 分值, 得分, 描述, 规则信息]
        /// </summary>
        private ArrayList PingScorePoint(object operObject, string achieveFile, ScorePointDefine scorePoint, decimal totalWeight,
                                         int spGroupCount, int spCount, ref decimal d_GetScore)
        {
            ArrayList stdRuleInfo = new ArrayList();
            decimal totalScore = 0;
            decimal getScore = 0;
            decimal total = Convert.ToDecimal(m_GetTotalScore);
            try
            {
                string ScoreMsg = "";
                MarkRule markRule = scorePoint.MarkRule;
                // A single rule scores on its own FullScore through GetScore; the LogicOper of its
                // group is ignored.
                if (markRule.MarkRuleLst.Count == 1)
                {
                    // FullScore 2, total weight 5 and total score 10 give 4.
                    totalScore = markRule.MarkRuleLst[0].FullScore / totalWeight * total;
                    bool isRtn = KSWpsPing.GetScore(operObject, achieveFile, markRule.MarkRuleLst[0], out ScoreMsg);
                    ScoreMsg = KSWpsPing.AddPingMarkRule(ScoreMsg, isRtn, stdRuleInfo);
                    if (isRtn)
                    {
                        getScore = totalScore;
                    }
                    else
                    {
                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", spGroupCount, spCount, ScoreMsg);
                    }
                }
                else if (markRule.LogicOper == 0)
                {
                    // "And|n" is recorded ahead of what the rules report, n being the rule count.
                    stdRuleInfo.Add("And|" + markRule.MarkRuleLst.Count.ToString());
                    // And uses the group's FullScore, not the children's.
                    totalScore = markRule.FullScore / totalWeight * total;
                    bool isStdRtn = true;
                    foreach (MarkRule mr in markRule.MarkRuleLst)
                    {
                        isStdRtn = KSWpsPing.PingMarkRule(operObject, achieveFile, mr, ref stdRuleInfo, out ScoreMsg);
                        if (!isStdRtn)
                        {
                            m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", spGroupCount, spCount, ScoreMsg);
                            // Stops at the first failing rule; later rules are neither evaluated
                            // nor reported.
                            break;
                        }
                    }
                    // An empty And list leaves isStdRtn true and earns full score; an empty Or
                    // list earns nothing.
                    if (isStdRtn)
                    {
                        getScore = totalScore;
                    }
                }
                else
                {
                    stdRuleInfo.Add("Or|" + markRule.MarkRuleLst.Count.ToString());
                    // Worth the group's total weight, but a pass earns only the first satisfied
                    // rule's own FullScore, which can be less.
                    totalScore = KSWpsPing.GetTotalWeight(markRule) / totalWeight * total;
                    string strMsg = "";
                    bool isStdRtn = false;
                    foreach (MarkRule mr in markRule.MarkRuleLst)
                    {
                        if (KSWpsPing.PingMarkRule(operObject, achieveFile, mr, ref stdRuleInfo, out ScoreMsg))
                        {
                            getScore = mr.FullScore / totalWeight * total;
                            isStdRtn = true;
                            break;
                        }
                        // The messages of all failed alternatives are joined for ShowErr.
                        strMsg += ScoreMsg;
                    }
                    if (!isStdRtn)
                    {
                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", spGroupCount, spCount, strMsg);
                    }
                }
            }
            catch (PingException thX)
            {
                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", spGroupCount, spCount, thX.Message);
            }
            catch (Exception ex)
            {
                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}\r\n", spGroupCount, spCount, ex.Message);
            }
            // Added even after an exception; getScore is then 0.
            d_GetScore += getScore;
            // Keep this order, matching the summary; the report reads PingInfo entries in it.
            return new ArrayList { scorePoint.WepName, totalScore, getScore, scorePoint.ScorePointDesc, stdRuleInfo };
        }

        /// <summary>
        /// 解析评分约定，失败时返回 null 并在 ShowErr 中说明
        /// </summary>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            // The declaration is prepended, so AnsCont must not carry its own. A second
            // declaration makes both loads fail and reports 约定解析失败.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            XmlDocument doc = new XmlDocument();
            // No resolver, so external DTDs and entities are not fetched.
            doc.XmlResolver = null;
            try
            {
                try
                {
                    doc.LoadXml(strAnsCont);
                }
                catch
                {
                    // A second attempt reads the same text as UTF-8 bytes; if it also fails, the
                    // outer catch reports the failure.
                    using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        doc.Load(stream);
                    }
                }

                // 每一个《文件评分组》评分一个考试文件
                List<ScorePointGroup> lstSpGroups = new List<ScorePointGroup>();
                // The root must be QuestItem; without it the null result throws and the parse
                // fails. Only element children count.
                foreach (XmlNode node in doc.SelectSingleNode("/QuestItem").ChildNodes)
                {
                    XmlElement xmlElement = node as XmlElement;
                    if (xmlElement == null)
                    {
                        continue;
                    }
                    string strParseType = xmlElement.GetAttribute("ParseType");
                    ScorePointGroup spGroup = new ScorePointGroup();
                    spGroup.FileName = xmlElement.GetAttribute("FileName");
                    // A missing ParseType means 0; a non-numeric one fails the whole parse.
                    spGroup.ParseType = string.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType);
                    spGroup.PassWord = xmlElement.GetAttribute("PassWord");

                    List<ScorePointDefine> lstScorePoint = new List<ScorePointDefine>();
                    foreach (XmlNode itemNode in xmlElement.ChildNodes)
                    {
                        XmlElement item = itemNode as XmlElement;
                        if (item == null)
                        {
                            continue;
                        }
                        string strIsSingleMarkRule = item.GetAttribute("IsSingleMarkRule");
                        string strWepType = item.GetAttribute("WepType");
                        // One scoring point of any other type, compared ignoring case, fails the
                        // whole parse.
                        if (!"SlideFind".Equals(strWepType, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new PingException("暂不支持题型'" + strWepType + "'的解析");
                        }
                        ScorePointDefine spPoint = new ScorePointDefine();
                        spPoint.IsSingleMarkRule = string.IsNullOrEmpty(strIsSingleMarkRule) ? 0 : Convert.ToInt32(strIsSingleMarkRule);
                        spPoint.WepName = item.GetAttribute("WepName");
                        spPoint.WepType = strWepType;

                        MarkRule rule = null;
                        foreach (XmlNode item1Node in item.ChildNodes)
                        {
                            XmlElement item1 = item1Node as XmlElement;
                            // Element names are compared in lower case; with several markrulegroup
                            // children the last one wins.
                            if (item1 != null && item1.Name.ToLower() == "markrulegroup")
                            {
                                rule = GetMarkRuleGroup(item1);
                            }
                            if (item1 != null && item1.Name.ToLower() == "scorepointdesc")
                            {
                                spPoint.ScorePointDesc = item1.InnerText;
                            }
                        }
                        if (rule == null)
                        {
                            throw new PingException("解析评分规则对象为空");
                        }
                        spPoint.MarkRule = rule;
                        lstScorePoint.Add(spPoint);
                    }
                    spGroup.ScorePointDefineLst = lstScorePoint;
                    lstSpGroups.Add(spGroup);
                }
                return lstSpGroups;
            }
            catch (PingException thX)
            {
                m_ShowErr += thX.Message;
                return null;
            }
            catch (Exception)
            {
                m_ShowErr += "约定解析失败。";
                return null;
            }
        }

        /// <summary>
        /// 获得评分组：LogicOper 为 And 时须全部满足，否则满足其一；NotLeaf="1" 的组才展开评分
        /// </summary>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement)
        {
            MarkRule rule = new MarkRule();
            // Anything but "And" in any case, including a missing attribute, means Or (1).
            rule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            // FullScore is required and parsed with the current culture; a missing one fails the
            // parse.
            rule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // True unless NotLeaf is exactly "1".
            rule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));
            List<MarkRule> lstRules = new List<MarkRule>();
            foreach (XmlNode tmpNode in xmlElement.ChildNodes)
            {
                XmlElement tmp = tmpNode as XmlElement;
                if (tmp != null && tmp.Name.ToLower() == "markrule")
                {
                    lstRules.Add(GetMarkRule(tmp));
                }
                // Groups nest, and child order is kept for evaluation.
                if (tmp != null && tmp.Name.ToLower() == "markrulegroup")
                {
                    lstRules.Add(GetMarkRuleGroup(tmp));
                }
            }
            rule.MarkRuleLst = lstRules;
            return rule;
        }

        /// <summary>
        /// 获得评分规则：查找条件、比较算子和标准作答(一个 Value 为固定值，多个为任选其一)
        /// </summary>
        private MarkRule GetMarkRule(XmlElement xmlElement)
        {
            MarkRule rule = new MarkRule();
            rule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            foreach (XmlNode tmpNode in xmlElement.ChildNodes)
            {
                XmlElement c_Element = tmpNode as XmlElement;
                if (c_Element == null)
                {
                    continue;
                }
                if (tmpNode.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                {
                    // Positions keep the reader's defaults (the first slide, shape and picture)
                    // unless the rule gives them; TextFrame -1 searches every shape.
                    Com.WppParseParamOfSlideFindCom slideFind = new Com.WppParseParamOfSlideFindCom();
                    slideFind.SlideNum = GetFindParam(c_Element, "SlideNum", slideFind.SlideNum);
                    slideFind.TextFrame = GetFindParam(c_Element, "TextFrame", slideFind.TextFrame);
                    slideFind.PicFrame = GetFindParam(c_Element, "PicFrame", slideFind.PicFrame);
                    slideFind.Find = c_Element.GetAttribute("Find");
                    slideFind.Define1 = c_Element.GetAttribute("Define1");
                    slideFind.OpvbKey = OfficePropValueBase.SetStdAnswer(c_Element);
                    rule.FindParams = slideFind;
                }
                else if (tmpNode.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                {
                    rule.OperatorParam = new OperatorParam();
                    rule.OperatorParam.CaseSensitive = "1".Equals(c_Element.GetAttribute("CaseSensitive"));
                    rule.OperatorParam.IgnoreAllBlanks = "1".Equals(c_Element.GetAttribute("IgnoreAllBlanks"));
                    rule.OperatorParam.IgnorePunctuations = "1".Equals(c_Element.GetAttribute("IgnorePunctuations"));
                    rule.OperatorParam.IgnoreQuotesCase = "1".Equals(c_Element.GetAttribute("IgnoreQuotesCase"));
                    rule.OperatorParam.IgnorePuncStrings = c_Element.GetAttribute("IgnorePuncStrings");
                    rule.OperatorParam.IgnorePuncWordStrings = c_Element.GetAttribute("IgnorePuncWordStrings");
                    // ValueType must be an integer; a missing one fails the parse.
                    rule.OperatorParam.ValueType = Convert.ToInt32(c_Element.GetAttribute("ValueType"));
                    rule.OperatorParam.IsTrueOrFalseToInt = GetFindParam(c_Element, "IsTrueOrFalseToInt", 0);
                    // OperType is the element's text.
                    rule.OperatorParam.OperType = Convert.ToInt32(c_Element.InnerText);
                }
                else if (tmpNode.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                {
                    rule.StdAnswer = new StdAnswer();
                    List<string> lstValue = new List<string>();
                    foreach (XmlNode xn in c_Element.ChildNodes)
                    {
                        if (xn is XmlElement && xn.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                        {
                            lstValue.Add(xn.InnerText);
                        }
                        else if (xn is XmlElement && xn.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                        {
                            rule.StdAnswer.StdAnswerValueDesc = xn.InnerText;
                        }
                    }
                    // A StdAnswer without any Value fails the parse; a rule with no StdAnswer
                    // element keeps StdAnswer null.
                    if (lstValue.Count == 0)
                    {
                        throw new PingException("未定义标准作答");
                    }
                    // One value sets StdAnswerText and several set StdAnswerLst; the other stays
                    // unset.
                    rule.StdAnswer.AnsType = lstValue.Count == 1 ? 0 : 1;
                    if (lstValue.Count == 1)
                    {
                        rule.StdAnswer.StdAnswerText = lstValue[0];
                    }
                    else
                    {
                        rule.StdAnswer.StdAnswerLst = lstValue;
                    }
                }
            }
            return rule;
        }

        /// <summary>
        /// 整数查找参数，未给出时取默认值
        /// </summary>
        private static int GetFindParam(XmlElement element, string name, int defaultValue)
        {
            string value = element.GetAttribute(name);
            // A missing or empty attribute keeps the default.
            return string.IsNullOrEmpty(value) ? defaultValue : ScoringConst.SetFindParam(value);
        }

        /// <summary>
        /// 启动 WPS 演示并以只读、无窗口方式打开评分文件
        /// </summary>
        private object GetOperObjectByType(string fileFullName)
        {
            // An unregistered ProgID gives null here. CreateInstance then throws, and the group's
            // general catch sets the result to -1.
            Type wppType = Type.GetTypeFromProgID("Kwpp.Application");
            // Stored before Open, so CloseApp in the group's finally quits it even if Open throws.
            objAppWpp = Activator.CreateInstance(wppType) as Pt.Application;
            // ReadOnly true, Untitled false, WithWindow false.
            return objAppWpp.Presentations.Open(fileFullName, Pt.MsoTriState.msoTrue, Pt.MsoTriState.msoFalse, Pt.MsoTriState.msoFalse);
        }

        /// <summary>
        /// 关闭 WPS 演示进程和释放对象
        /// </summary>
        private void CloseApp()
        {
            try
            {
                if (objAppWpp != null)
                {
                    try
                    {
                        objAppWpp.Quit();
                        // Cleared only when Quit returns; the process kill below runs either way.
                        objAppWpp = null;
                    }
                    finally
                    {
                        // Like the other WPS entry classes, this ends every process of that name.
                        KSWpsPing.KillProcess("WPP");
                    }
                }
            }
            catch
            {
            }
        }
    }
}
