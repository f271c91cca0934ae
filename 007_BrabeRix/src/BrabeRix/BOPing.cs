using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using BrabeRix.Com;
using BrabeRix.ParseParam;
using BrabeRix.Utils;

namespace BrabeRix
{
    /// <summary>
    /// 读取评分约定，评分：Windows仿真(OsFile.data)、IE仿真(IEFile.data)、OE仿真(OEFile.data)及考生文件夹。
    /// 评分点的WepType：WinOs、Http、Outlook、OperFileSys；各读取器直接读取考生文件夹(TestPath)。
    /// </summary>
    public class BOPing
    {
        private string m_TestPath = "";
        private float m_GetTotalScore = 0.0f;
        private string m_ShowErr = "";
        private string m_GradingMessage = "";
        private string m_AnsCont = "";
        private ArrayList m_PingInfo = null;
        private bool m_AllGM = false;
        /// <summary>
        /// 考生文件夹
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
        /// 标准答案内容(评分约定，根节点QuestItem)
        /// </summary>
        public string AnsCont
        {
            set { m_AnsCont = value; }
        }
        /// <summary>
        /// 显示全部评分标准(否则只显示失分的)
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
        /// <summary>
        /// 评分明细
        /// </summary>
        public string GradingMessage
        {
            get { return m_GradingMessage; }
        }
        /// <summary>
        /// 每组：[0]文件名，[1]空，其后每个评分点：[名称，分值，得分，描述，规则明细]
        /// </summary>
        public ArrayList PingInfo
        {
            get { return m_PingInfo; }
        }

        /// <summary>
        /// 评判
        /// </summary>
        /// <returns>得分；-1 表示评分约定有误或评分失败</returns>
        public float Ping()
        {
            decimal d_GetScore = 0;
            try
            {
                // A missing folder returns 0, not -1.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    this.m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return 0;
                }

                // 解析评分约定
                List<ScorePointGroup> spGroups = ReadXMLAnsCont(m_AnsCont);
                // Null means the parse failed and its message is already in m_ShowErr.
                if (spGroups == null)
                {
                    return -1;
                }
                if (spGroups.Count == 0)
                {
                    this.m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                // 各评分点按权重分配本题分值
                decimal totalWeight = spGroups.SelectMany(g => g.ScorePointDefineLst).Sum(sp => GetTotalWeight(sp.MarkRule));
                decimal total = Convert.ToDecimal(m_GetTotalScore);

                m_PingInfo = new ArrayList();
                int spGroupCount = 0;
                foreach (ScorePointGroup spGroup in spGroups)
                {
                    spGroupCount++;
                    // The second slot is left empty to match the PingInfo layout.
                    ArrayList groupPingRtn = new ArrayList { spGroup.FileName, "" };
                    int spCount = 0;
                    foreach (ScorePointDefine scorePoint in spGroup.ScorePointDefineLst)
                    {
                        spCount++;
                        ArrayList stdRuleInfo = new ArrayList();
                        decimal totalScore = 0;
                        decimal getScore = 0;
                        try
                        {
                            MarkRule markRule = scorePoint.MarkRule;
                            // Each point's share of the question's score is its weight over the
                            // sum of all weights. For example, weights 2 and 3 with a score of 10
                            // give 4 and 6. If every weight is 0, the decimal division throws, and
                            // the catch below records each point with 0.
                            totalScore = GetTotalWeight(markRule) / totalWeight * total;
                            string other;
                            decimal passWeight;
                            bool isRtn;
                            // With one rule, the pass score is that rule's own FullScore, and no
                            // "And|n" or "Or|n" header is written.
                            if (markRule.MarkRuleLst.Count == 1)
                            {
                                passWeight = markRule.MarkRuleLst[0].FullScore;
                                isRtn = PingMarkRule(markRule.MarkRuleLst[0], stdRuleInfo, out other);
                            }
                            else
                            {
                                isRtn = PingMarkRuleLst(markRule, stdRuleInfo, out other, out passWeight);
                            }
                            if (isRtn)
                            {
                                // The score comes from passWeight, not from the point's weight.
                                // With an Or of rules worth 2 and 4, the weight is 4, but if only
                                // the 2 passes, the point gets 2 / totalWeight * total.
                                getScore = passWeight / totalWeight * total;
                                d_GetScore += getScore;
                            }
                            else
                            {
                                this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}" + "\r\n", spGroupCount, spCount, other);
                            }
                        }
                        catch (PingException thX)
                        {
                            this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。" + "\r\n", spGroupCount, spCount, thX.Message);
                        }
                        catch (Exception ex)
                        {
                            this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}" + "\r\n", spGroupCount, spCount, ex.Message);
                        }
                        finally
                        {
                            // This runs in finally so that every point adds its five-slot entry
                            // even when it throws. That keeps PingInfo in step with the point
                            // count. totalScore stays 0 if the throw came before it was set.
                            groupPingRtn.Add(new ArrayList { scorePoint.WepName, totalScore, getScore, scorePoint.ScorePointDesc, stdRuleInfo });
                        }
                    }
                    this.m_PingInfo.Add(groupPingRtn);
                }

                // This appends, and m_ShowErr is not cleared here either, so repeated calls on one
                // instance pile up text.
                this.m_GradingMessage += RalvaLin.ProgPing.ReplaceMessage(this.m_PingInfo, m_AllGM);
            }
            catch (Exception ex)
            {
                m_ShowErr = m_ShowErr + "评分程序发生异常，详细信息如下：" + ex.Message;
                // Any exception outside a single point turns the whole result into -1, whatever
                // was already scored.
                d_GetScore = -1;
            }
            // Scores are added as decimal and converted to float once, at the end.
            return Convert.ToSingle(d_GetScore);
        }

        /// <summary>
        /// 评分点的权重：单一规则取其满分，And取组的满分，Or取规则中最大的满分
        /// </summary>
        private decimal GetTotalWeight(MarkRule markRule)
        {
            return RalvaLin.ProgPing.GetTotalWeight(markRule);
        }

        /// <summary>
        /// 评判一条规则：叶子规则取考生答案比较，规则组递归评判
        /// </summary>
        private bool PingMarkRule(MarkRule markRule, ArrayList msgInfo, out string errorInfo)
        {
            if (markRule.IsSingleSr)
            {
                string ScoreMsg;
                bool isScore = GetScore(markRule, out ScoreMsg);
                ScoreMsg = RalvaLin.ProgPing.AddPingMarkRule(ScoreMsg, isScore, msgInfo);
                errorInfo = isScore ? "" : ScoreMsg;
                return isScore;
            }
            // This PingException is caught per point in Ping, so only that point fails.
            if (markRule.MarkRuleLst == null || markRule.MarkRuleLst.Count == 0)
            {
                throw new PingException("没有定义评分规则");
            }
            if (markRule.MarkRuleLst.Count == 1)
            {
                // A group with one child is judged as that child, without adding a nested list, so
                // the details stay flat.
                return PingMarkRule(markRule.MarkRuleLst[0], msgInfo, out errorInfo);
            }
            ArrayList alMR = new ArrayList();
            decimal passWeight;
            bool isRtn = PingMarkRuleLst(markRule, alMR, out errorInfo, out passWeight);
            // A nested group's details go in as one sub-list, headed by its own "And|n" or "Or|n".
            msgInfo.Add(alMR);
            return isRtn;
        }

        /// <summary>
        /// 评判规则组的各条规则，明细以"And|n"或"Or|n"开头。And：全部满足(遇到不满足即停)，得组的满分；
        /// Or：任一满足，得第一条满足的规则的满分(各条都评判，以便列出明细)
        /// </summary>
        private bool PingMarkRuleLst(MarkRule markRule, ArrayList msgInfo, out string errorInfo, out decimal passWeight)
        {
            // LogicOper is 0 only for And, as parsed in GetMarkRuleGroup.
            bool isAnd = markRule.LogicOper == 0;
            msgInfo.Add((isAnd ? "And|" : "Or|") + markRule.MarkRuleLst.Count.ToString());
            bool isStdRtn = isAnd;
            // An And starts out passed at the group's full score and can only lose it. An Or
            // starts failed at 0.
            passWeight = isAnd ? markRule.FullScore : 0;
            errorInfo = "";
            foreach (MarkRule mr in markRule.MarkRuleLst)
            {
                string other;
                if (PingMarkRule(mr, msgInfo, out other))
                {
                    // Only the first passing rule of an Or sets passWeight. Later rules are still
                    // judged so that their details are listed.
                    if (!isAnd && !isStdRtn)
                    {
                        isStdRtn = true;
                        passWeight = mr.FullScore;
                    }
                }
                else
                {
                    errorInfo += other;
                    if (isAnd)
                    {
                        isStdRtn = false;
                        // An And stops at the first failure, so fewer than n detail entries may
                        // follow the "And|n" header.
                        break;
                    }
                }
            }
            if (isStdRtn)
            {
                // Failure text from earlier Or rules is dropped once the group passes.
                errorInfo = "";
            }
            return isStdRtn;
        }

        /// <summary>
        /// 取考生答案并与标准答案比较。ScoreMsg以"@#$"分隔：标准答案说明、标准答案、考生答案(读取失败时为"Err"+错误信息)、
        /// 对比操作符、对比结果
        /// </summary>
        private bool GetScore(MarkRule markRule, out string ScoreMsg)
        {
            return RalvaLin.ProgPing.CompareKsAnswer(markRule, markRule.FindParams.GetKsAnswer(m_TestPath), out ScoreMsg);
        }

        #region 加载XML文件
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            XmlDocument doc = new XmlDocument();
            // External DTDs and entities are not resolved while loading.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(strAnsCont);
                List<ScorePointGroup> lstSpGroups = new List<ScorePointGroup>();
                // 每一个文件评分组
                foreach (XmlElement xmlElement in doc.SelectSingleNode("/QuestItem").ChildNodes.OfType<XmlElement>())
                {
                    ScorePointGroup spGroup = new ScorePointGroup { FileName = xmlElement.GetAttribute("FileName") };
                    foreach (XmlElement item in xmlElement.ChildNodes.OfType<XmlElement>())
                    {
                        string strWepType = item.GetAttribute("WepType");
                        // The match is case-insensitive. One unknown type fails the whole parse,
                        // not only that point.
                        if (!new[] { "WinOs", "Http", "Outlook", "OperFileSys" }.Contains(strWepType, StringComparer.OrdinalIgnoreCase))
                        {
                            throw new PingException("暂不支持题型'" + strWepType + "'的解析");
                        }
                        ScorePointDefine spPoint = new ScorePointDefine();
                        spPoint.WepName = item.GetAttribute("WepName");
                        spPoint.WepType = strWepType;
                        spPoint.MarkRule = null;
                        foreach (XmlElement item1 in item.ChildNodes.OfType<XmlElement>())
                        {
                            // If there are several MarkRuleGroup elements, the last one wins.
                            if (item1.Name.ToLower() == "markrulegroup")
                            {
                                spPoint.MarkRule = GetMarkRuleGroup(item1, strWepType);
                            }
                            else if (item1.Name.ToLower() == "scorepointdesc")
                            {
                                spPoint.ScorePointDesc = item1.InnerText;
                            }
                        }
                        // A point with no MarkRuleGroup fails the whole parse.
                        if (spPoint.MarkRule == null)
                        {
                            throw new PingException("解析评分规则对象为空");
                        }
                        spGroup.ScorePointDefineLst.Add(spPoint);
                    }
                    lstSpGroups.Add(spGroup);
                }
                return lstSpGroups;
            }
            catch (PingException thX)
            {
                this.m_ShowErr += thX.Message;
                return null;
            }
            catch (Exception)
            {
                this.m_ShowErr += "约定解析失败。";
                return null;
            }
        }

        /// <summary>
        /// 规则组：LogicOper为And时全部满足，否则任一满足；NotLeaf="1"的组在规则中嵌套
        /// </summary>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType)
        {
            MarkRule rule = new MarkRule();
            // Anything other than "And", in any case, is Or, including a missing attribute.
            rule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            // Convert.ToDecimal uses the current culture, and an empty or missing FullScore
            // throws, failing the parse.
            rule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // Only the exact text "1" marks a group as non-leaf. A missing attribute means leaf.
            rule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));
            foreach (XmlElement tmp in xmlElement.ChildNodes.OfType<XmlElement>())
            {
                if (tmp.Name.ToLower() == "markrule")
                {
                    rule.MarkRuleLst.Add(GetMarkRule(tmp, WepType));
                }
                else if (tmp.Name.ToLower() == "markrulegroup")
                {
                    rule.MarkRuleLst.Add(GetMarkRuleGroup(tmp, WepType));
                }
            }
            return rule;
        }

        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType)
        {
            MarkRule rule = new MarkRule();
            rule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            foreach (XmlElement e in xmlElement.ChildNodes.OfType<XmlElement>())
            {
                if (e.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                {
                    rule.FindParams = GetFindParams(e, WepType);
                }
                else if (e.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                {
                    rule.OperatorParam = new OperatorParam
                    {
                        CaseSensitive = "1".Equals(e.GetAttribute("CaseSensitive")),
                        IgnoreAllBlanks = "1".Equals(e.GetAttribute("IgnoreAllBlanks")),
                        IgnorePunctuations = "1".Equals(e.GetAttribute("IgnorePunctuations")),
                        IgnoreQuotesCase = "1".Equals(e.GetAttribute("IgnoreQuotesCase")),
                        IgnoreAllLineBreak = "1".Equals(e.GetAttribute("IgnoreAllLineBreak")),
                        IgnorePuncStrings = e.GetAttribute("IgnorePuncStrings"),
                        IgnorePuncWordStrings = e.GetAttribute("IgnorePuncWordStrings"),
                        ValueType = Convert.ToInt32(e.GetAttribute("ValueType")),
                        IsTrueOrFalseToInt = e.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(e.GetAttribute("IsTrueOrFalseToInt")),
                        OperType = Convert.ToInt32(e.InnerText)
                    };
                }
                else if (e.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                {
                    // 一个Value为固定值(AnsType 0)，多个为任一(AnsType 1)
                    List<string> lstValue = e.ChildNodes.OfType<XmlElement>().Where(v => v.Name.Equals("Value", StringComparison.OrdinalIgnoreCase)).Select(v => v.InnerText).ToList();
                    // A StdAnswer with no Value fails the whole parse.
                    if (lstValue.Count == 0)
                    {
                        throw new PingException("未定义标准作答");
                    }
                    rule.StdAnswer = new StdAnswer();
                    // If there are several ValueDesc elements, the last one is used. None gives an
                    // empty string.
                    rule.StdAnswer.StdAnswerValueDesc = e.ChildNodes.OfType<XmlElement>().Where(v => v.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase)).Select(v => v.InnerText).LastOrDefault() ?? "";
                    // With one value, AnsType is 0 and the list is null. With several, AnsType is
                    // 1, the list holds them all, and StdAnswerText is the first.
                    rule.StdAnswer.AnsType = lstValue.Count == 1 ? 0 : 1;
                    rule.StdAnswer.StdAnswerText = lstValue[0];
                    rule.StdAnswer.StdAnswerLst = lstValue.Count == 1 ? null : lstValue;
                }
            }
            return rule;
        }

        /// <summary>
        /// 按题型创建读取器，只取该读取器用到的参数
        /// </summary>
        private IFindParseParam GetFindParams(XmlElement e, string WepType)
        {
            IFindParseParam findParams;
            if ("WinOs".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                findParams = new BOParamOfWinOs
                {
                    RelativePath = e.GetAttribute("RelativePath"),
                    Find = e.GetAttribute("Find"),
                    Define1 = e.GetAttribute("Define1"),
                    Define2 = e.GetAttribute("Define2")
                };
            }
            else if ("Http".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                findParams = new BOParamOfHttp
                {
                    FileName = e.GetAttribute("FileName"),
                    PropKeyParam = e.GetAttribute("PropKeyParam"),
                    Define1 = e.GetAttribute("Define1")
                };
            }
            else if ("Outlook".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                findParams = new BOParamOfOutlook
                {
                    FileName = e.GetAttribute("FileName"),
                    From = e.GetAttribute("From"),
                    To = e.GetAttribute("To"),
                    Cc = e.GetAttribute("Cc"),
                    Subject = e.GetAttribute("Subject"),
                    Attach = e.GetAttribute("Attach"),
                    MailContent = e.GetAttribute("MailContent"),
                    GroupName = e.GetAttribute("GroupName"),
                    ContactName = e.GetAttribute("ContactName"),
                    ContactEmail = e.GetAttribute("ContactEmail")
                };
            }
            else
            {
                // The type check during parsing allows only the four types, so everything left
                // here is OperFileSys.
                findParams = new BOParamOfOperFileSys { RelativePath = e.GetAttribute("RelativePath") };
            }
            // PropKey is set the same way for every reader type.
            findParams.PropKey = e.GetAttribute("PropKey");
            return findParams;
        }
        #endregion
    }
}
