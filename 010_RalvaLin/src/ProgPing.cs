using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using RalvaLin.C;
using RalvaLin.CPlus;
using RalvaLin.Java;
using RalvaLin.ParseParam;
using RalvaLin.Utils;

namespace RalvaLin
{
    /// <summary>
    /// 读取评分约定，评分（C、C++、Java 程序题）
    /// 题型(WepType)：C、CPlus、Java 取标记处的作答文本；JavaCompile 编译 Java 源文件
    /// </summary>
    public class ProgPing
    {
        private string m_TestPath = "";
        private float m_GetTotalScore = 0.0f;
        /// <summary>
        /// Messages are only appended, never cleared, so calling Ping again on the same instance
        /// keeps earlier messages.
        /// </summary>
        private string m_ShowErr = "";
        private string m_GradingMessage = "";
        private string m_AnsCont = "";
        /// <summary>
        /// Stays null when Ping returns before scoring (missing folder or failed parse).
        /// </summary>
        private ArrayList m_PingInfo = null;
        private bool m_AllGM = false;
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
            // Total marks for the question. Each score point gets the share its weight holds of
            // all weights.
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
        /// <summary>
        /// 获得字段列表
        /// </summary>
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
        /// </summary>
        public float Ping()
        {
            // Scores are summed in decimal and converted to float only on return.
            decimal d_GetScore = 0;
            try
            {
                // Only the folder is checked here, and it returns 0 rather than -1. A missing
                // target file is reported per group by GetAchieveFile.
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    this.m_ShowErr = "被评分文件所在的文件夹不存在。";
                    return Convert.ToSingle(d_GetScore);
                }

                // 解析评分约定，失败时原因已写入 m_ShowErr
                List<ScorePointGroup> spGroups = ReadXMLAnsCont(m_AnsCont);
                if (spGroups == null)
                {
                    // -1 marks a failed grading, unlike the 0 returned for a missing folder.
                    return -1;
                }
                if (spGroups.Count == 0)
                {
                    this.m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                // 各评分点按权重占本题总分
                decimal totalWeight = 0;
                // Example: point weights 2, 3 and 5 give totalWeight 10. With m_GetTotalScore 20
                // the full marks are 4, 6 and 10. A totalWeight of 0 makes each point's division
                // throw, which that point's catch records.
                foreach (ScorePointGroup spGroup in spGroups)
                {
                    foreach (ScorePointDefine scorePoint in spGroup.ScorePointDefineLst)
                    {
                        totalWeight += GetTotalWeight(scorePoint.MarkRule);
                    }
                }

                // 开始评分
                m_PingInfo = new ArrayList();
                int spGroupCount = 0;
                bool groupFailed = false;
                foreach (ScorePointGroup spGroup in spGroups)
                {
                    spGroupCount++;
                    ArrayList groupPingRtn = new ArrayList();
                    // Items 0 and 1 of a group list are file name and ParseType. ReplaceMessage
                    // reads points from index 2.
                    groupPingRtn.Add(spGroup.FileName);
                    groupPingRtn.Add(spGroup.ParseType);
                    try
                    {
                        // A PingException here (missing, empty or oversized file) skips the whole
                        // group but keeps the result. Other exceptions make it -1.
                        string achieveFile = GetAchieveFile(spGroup.FileName);
                        int spCount = 0;
                        foreach (ScorePointDefine scorePoint in spGroup.ScorePointDefineLst)
                        {
                            spCount++;
                            ArrayList stdRuleInfo = new ArrayList();
                            decimal totalScore = 0;
                            decimal getScore = 0;
                            try
                            {
                                string ScoreMsg = "";
                                string other = "";
                                MarkRule markRule = scorePoint.MarkRule;
                                // Count is tested before LogicOper, so a single rule scores by its
                                // own FullScore whatever LogicOper says. This matches
                                // GetTotalWeight.
                                if (markRule.MarkRuleLst.Count == 1)
                                {
                                    // FullScore 2, totalWeight 10, m_GetTotalScore 20: 2 / 10 × 20
                                    // = 4.
                                    totalScore = markRule.MarkRuleLst[0].FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    bool isRtn = GetScore(achieveFile, markRule.MarkRuleLst[0], out ScoreMsg);
                                    ScoreMsg = AddPingMarkRule(ScoreMsg, isRtn, stdRuleInfo);
                                    if (isRtn)
                                    {
                                        getScore = totalScore;
                                        d_GetScore += getScore;
                                    }
                                    else
                                    {
                                        this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}" + "\r\n", spGroupCount, spCount, ScoreMsg);
                                    }
                                }
                                else if (markRule.LogicOper == 0)
                                {
                                    // 全部满足：第一条不满足的规则即停止
                                    stdRuleInfo.Add(("And|" + markRule.MarkRuleLst.Count.ToString()));
                                    bool isStdRtn = true;
                                    // Uses the group's FullScore, the same weight GetTotalWeight
                                    // counted for And.
                                    totalScore = markRule.FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    foreach (MarkRule mr in markRule.MarkRuleLst)
                                    {
                                        // Rules after the first failure are not evaluated, so they
                                        // have no entries in stdRuleInfo.
                                        isStdRtn = PingMarkRule(achieveFile, mr, ref stdRuleInfo, out other);
                                        if (!isStdRtn)
                                        {
                                            this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}" + "\r\n", spGroupCount, spCount, other);
                                            break;
                                        }
                                    }
                                    if (isStdRtn)
                                    {
                                        getScore = totalScore;
                                        d_GetScore += getScore;
                                    }
                                }
                                else if (markRule.LogicOper == 1)
                                {
                                    // 满足任一条件即可：分值为最大权重，得分为第一条满足的规则的权重
                                    stdRuleInfo.Add(("Or|" + markRule.MarkRuleLst.Count.ToString()));
                                    // Starting at -1 lets any FullScore, including 0, become the
                                    // maximum.
                                    totalScore = -1;
                                    foreach (MarkRule mr in markRule.MarkRuleLst)
                                    {
                                        if (mr.FullScore > totalScore)
                                        {
                                            totalScore = mr.FullScore;
                                        }
                                    }
                                    totalScore = totalScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);

                                    bool isStdRtn = false;
                                    string strMsg = "";
                                    foreach (MarkRule mr in markRule.MarkRuleLst)
                                    {
                                        isStdRtn = PingMarkRule(achieveFile, mr, ref stdRuleInfo, out other);
                                        if (isStdRtn)
                                        {
                                            // Rule order matters. With weights 2 then 5,
                                            // totalWeight 10 and total 20, the full mark is 10,
                                            // but if the 2-weight rule passes first the score is
                                            // 4.
                                            getScore = mr.FullScore / totalWeight * Convert.ToDecimal(m_GetTotalScore);
                                            d_GetScore += getScore;
                                            break;
                                        }
                                        // Only messages from rules tried before a match are kept,
                                        // and they are reported only if none matches.
                                        strMsg += other;
                                    }
                                    if (!isStdRtn)
                                    {
                                        this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}" + "\r\n", spGroupCount, spCount, strMsg);
                                    }
                                }
                            }
                            catch (PingException thX)
                            {
                                // getScore stays 0, and finally still records the point with the
                                // totals computed so far.
                                this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。" + "\r\n", spGroupCount, spCount, thX.Message);
                            }
                            catch (Exception ex)
                            {
                                this.m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}" + "\r\n", spGroupCount, spCount, ex.Message);
                            }
                            finally
                            {
                                // [0] 名称 [1] 分值 [2] 得分 [3] 描述 [4] 规则明细
                                ArrayList alMR = new ArrayList();
                                // Added even after an exception, so every point has a five-item
                                // entry.
                                alMR.Add(scorePoint.WepName);
                                alMR.Add(totalScore);
                                alMR.Add(getScore);
                                alMR.Add(scorePoint.ScorePointDesc);
                                alMR.Add(stdRuleInfo);
                                groupPingRtn.Add(alMR);
                            }
                        }
                    }
                    catch (PingException thX)
                    {
                        // Unlike the general catch below, this keeps the result. The message
                        // string goes into the group list in place of point entries.
                        this.m_ShowErr += string.Format("第 {0} 组，{1}。" + "\r\n", spGroupCount, thX.Message);
                        groupPingRtn.Add(thX.Message);
                    }
                    catch (Exception ex)
                    {
                        this.m_ShowErr += string.Format("第 {0} 组，评分程序发生异常，详细信息如下：{1}" + "\r\n", spGroupCount, ex.Message);
                        groupPingRtn.Add("评分程序发生异常。");
                        // Later groups still add their scores onto -1, which is why groupFailed
                        // forces -1 again at the end.
                        d_GetScore = -1;
                        groupFailed = true;
                    }
                    finally
                    {
                        // In finally so m_PingInfo keeps exactly one entry per group, in order,
                        // even for failed groups.
                        this.m_PingInfo.Add(groupPingRtn);
                    }
                }

                if (groupFailed)
                {
                    // Overrides whatever later groups added to the -1 set by a failed group.
                    d_GetScore = -1;
                }

                // += keeps text from earlier Ping calls on this instance.
                this.m_GradingMessage += ReplaceMessage(this.m_PingInfo, m_AllGM);
            }
            catch (Exception ex)
            {
                // Anything escaping the per-group handlers fails the whole grading with -1.
                m_ShowErr = m_ShowErr + "评分程序发生异常，详细信息如下：" + ex.Message;
                d_GetScore = -1;
            }
            // -1 表示评分失败，否则为各评分点得分之和
            return Convert.ToSingle(d_GetScore);
        }

        /// <summary>
        /// 考试文件：名称不符时取同名前缀、同扩展名的文件（忽略空格）
        /// </summary>
        private string GetAchieveFile(string fileName)
        {
            // The exact name is tried first; the prefix search runs only when that file does not
            // exist.
            string achieveFile = Path.Combine(m_TestPath, fileName);
            if (string.IsNullOrEmpty(fileName) || !File.Exists(achieveFile))
            {
                // Splits at the first dot: "exam.main.c" gives prefix "exam" and extension
                // ".main.c". An empty fileName gives the pattern "*".
                int endIndex = fileName.IndexOf(".");
                if (endIndex < 0) endIndex = fileName.Length;
                string strFileName = fileName.Substring(0, endIndex);
                string strFileExt = fileName.Substring(endIndex);
                FileInfo[] fis = new DirectoryInfo(m_TestPath).GetFiles(strFileName + "*" + strFileExt);
                foreach (FileInfo fi in fis)
                {
                    // Spaces are removed from found names, so "my file.c" matches "myfile.c".
                    if (fi.Name.Replace(" ", "").Equals(fileName, StringComparison.OrdinalIgnoreCase)
                        || fi.Name.Replace(" ", "").Equals(fileName + strFileExt, StringComparison.OrdinalIgnoreCase))
                    {
                        achieveFile = fi.FullName;
                        break;
                    }
                }
                if (!File.Exists(achieveFile))
                {
                    if (fis.Length == 0)
                    {
                        throw new PingException(string.Format("评分目标文件‘{0}’不存在。" + "\r\n", fileName));
                    }
                    // With no exact match, the first file GetFiles returns for the pattern is
                    // used, e.g. "exam_v2.c" for "exam.c".
                    achieveFile = fis[0].FullName;
                }
            }
            double fileSize = new FileInfo(achieveFile).Length;
            // Length is in whole bytes, so only an empty file is rejected.
            if (fileSize <= 0.01)
            {
                throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", fileName));
            }
            // The limit is 100 MiB: 104,857,600 bytes passes, one byte more fails.
            if (fileSize / 1024.00 / 1024.00 > 100)
            {
                throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", fileName));
            }
            return achieveFile;
        }

        /// <summary>
        /// 评分点的权重：单一规则取其满分，And 取组的满分，Or 取规则中最大的满分
        /// </summary>
        internal static decimal GetTotalWeight<TFindParams>(MarkRule<TFindParams> markRule)
        {
            // Must match the full marks Ping computes in each branch, or the points would not add
            // up to m_GetTotalScore.
            if (markRule.MarkRuleLst.Count == 1)
            {
                return markRule.MarkRuleLst[0].FullScore;
            }
            if (markRule.LogicOper == 0)
            {
                return markRule.FullScore;
            }
            // For Or the weight is the largest FullScore; starting at -1 lets a 0 weight be
            // chosen.
            decimal maxWeight = -1;
            foreach (MarkRule<TFindParams> mr in markRule.MarkRuleLst)
            {
                if (mr.FullScore > maxWeight)
                {
                    maxWeight = mr.FullScore;
                }
            }
            return maxWeight;
        }

        /// <summary>
        /// 评分约定（递归）
        /// </summary>
        private bool PingMarkRule(string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            string ScoreMsg = "";
            string other = "";
            ErrorInfo = "";
            // A rule flagged IsSingleSr is scored from its own FindParams and StdAnswer; its
            // MarkRuleLst is not consulted.
            if (markRule.IsSingleSr)
            {
                bool isRtn = GetScore(PingFile, markRule, out ScoreMsg);
                ScoreMsg = AddPingMarkRule(ScoreMsg, isRtn, MsgInfo);
                if (!isRtn)
                {
                    ErrorInfo += ScoreMsg;
                }
                return isRtn;
            }
            List<MarkRule> mrLst = markRule.MarkRuleLst;
            if (mrLst == null || mrLst.Count == 0)
            {
                // A plain Exception, not a PingException, so Ping reports it as a program error.
                throw new Exception("没有定义评分规则");
            }
            // A one-child group passes the child straight to GetScore without recursion and adds
            // no And/Or header.
            if (mrLst.Count == 1)
            {
                bool isRtn = GetScore(PingFile, mrLst[0], out ScoreMsg);
                ScoreMsg = AddPingMarkRule(ScoreMsg, isRtn, MsgInfo);
                if (!isRtn)
                {
                    ErrorInfo += ScoreMsg;
                }
                return isRtn;
            }
            // Child entries go into a nested list so ReplaceMessage indents them one level deeper.
            ArrayList alMR = new ArrayList();
            bool isStdRtn;
            if (markRule.LogicOper == 0)
            {
                alMR.Add(("And|" + mrLst.Count.ToString()));
                isStdRtn = true;
                foreach (MarkRule mr in mrLst)
                {
                    // Stops at the first failure; later children are not evaluated or recorded.
                    isStdRtn = PingMarkRule(PingFile, mr, ref alMR, out other);
                    if (!isStdRtn)
                    {
                        ErrorInfo += other;
                        break;
                    }
                }
            }
            else
            {
                // 每条规则都评，以便都出现在评分信息中
                alMR.Add(("Or|" + mrLst.Count.ToString()));
                isStdRtn = false;
                foreach (MarkRule mr in mrLst)
                {
                    if (PingMarkRule(PingFile, mr, ref alMR, out other))
                    {
                        isStdRtn = true;
                    }
                    else
                    {
                        ErrorInfo += other;
                    }
                }
                if (isStdRtn)
                {
                    // Failures of other branches are dropped once any branch passes, so a
                    // satisfied Or reports no error.
                    ErrorInfo = "";
                }
            }
            MsgInfo.Add(alMR);
            return isStdRtn;
        }

        /// <summary>
        /// 获得考生作答成绩；ScoreMsg 为以 "@#$" 分隔的 标准答案说明、标准答案、考生答案、对比操作符、对比结果
        /// （读取出错时为 标准答案说明、标准答案、"Err"+错误信息）
        /// </summary>
        private bool GetScore(string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            return CompareKsAnswer(markRule, markRule.FindParams.GetKsAnswer(PingFile), out ScoreMsg);
        }

        /// <summary>
        /// 考生答案与规则的标准答案比较，并生成 ScoreMsg（格式同 GetScore）
        /// </summary>
        internal static bool CompareKsAnswer<TFindParams>(MarkRule<TFindParams> markRule, KsAnswerOfString ksAnswerRtn, out string ScoreMsg)
        {
            ScoreMsg = "";
            string OperResultTxt = "";
            bool isRtn = false;
            // With ErrInfo set nothing is compared and isRtn stays false, so a read error always
            // fails the rule.
            if (string.IsNullOrEmpty(ksAnswerRtn.ErrInfo))
            {
                if (ksAnswerRtn.LstResult == null)
                {
                    // A non-null LstResult selects the list comparison, and KsAnswerTxt is not
                    // compared.
                    isRtn = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, ksAnswerRtn.KsAnswerTxt, markRule.StdAnswer, ref OperResultTxt);
                }
                else
                {
                    isRtn = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, ksAnswerRtn.LstResult, markRule.StdAnswer, ref OperResultTxt);
                }
            }
            // The message has 3 fields on error and 5 otherwise, and AddPingMarkRule tells them
            // apart by that count. A "@#$" inside any value would shift the fields.
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            if (!string.IsNullOrEmpty(ksAnswerRtn.ErrInfo))
            {
                // ReplaceMessage and AddPingMarkRule recognise this "Err" prefix and strip it with
                // Substring(3).
                ScoreMsg += "@#$Err" + ksAnswerRtn.ErrInfo;
            }
            else
            {
                ScoreMsg += "@#$" + ksAnswerRtn.GetKsAnswerInfo();
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                ScoreMsg += "@#$" + OperResultTxt;
            }
            return isRtn;
        }

        #region 加载XML文件
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            // strAnsCont must not carry its own declaration; LoadXml rejects a second one after
            // this.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            XmlDocument doc = new XmlDocument();
            // No resolver, so external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(strAnsCont);

                // 每一个《文件评分组》评分一个考试文件
                XmlNode rootNode = doc.SelectSingleNode("/QuestItem");
                List<ScorePointGroup> lstSpGroups = new List<ScorePointGroup>();
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    XmlElement xmlElement = node as XmlElement;
                    if (xmlElement == null)
                    {
                        continue;
                    }
                    string strITypeValue = xmlElement.GetAttribute("ParseType");
                    ScorePointGroup spGroup = new ScorePointGroup();
                    spGroup.FileName = xmlElement.GetAttribute("FileName");
                    // Optional (0 when absent); a non-numeric value throws and fails the whole
                    // parse.
                    spGroup.ParseType = string.IsNullOrEmpty(strITypeValue) ? 0 : Convert.ToInt32(strITypeValue);

                    // 评分单元
                    foreach (XmlNode itemNode in xmlElement.ChildNodes)
                    {
                        XmlElement item = itemNode as XmlElement;
                        if (item == null)
                        {
                            continue;
                        }
                        string strIsSingleMarkRule = item.GetAttribute("IsSingleMarkRule");
                        string strWepType = item.GetAttribute("WepType");
                        // GetFindParams builds a Java compile scorer for any type other than C,
                        // CPlus and Java, so this filter is what limits it to JavaCompile. One
                        // unsupported unit rejects the whole XML.
                        if (!"C".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                            && !"CPlus".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                            && !"Java".Equals(strWepType, StringComparison.OrdinalIgnoreCase)
                            && !"JavaCompile".Equals(strWepType, StringComparison.OrdinalIgnoreCase))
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
                            if (item1 == null)
                            {
                                continue;
                            }
                            if (item1.Name.ToLower() == "markrulegroup")
                            {
                                // If several MarkRuleGroup children exist, the last one is kept.
                                rule = GetMarkRuleGroup(item1, strWepType);
                            }
                            if (item1.Name.ToLower() == "scorepointdesc")
                            {
                                spPoint.ScorePointDesc = item1.InnerText;
                            }
                        }
                        if (rule == null)
                        {
                            throw new PingException("解析评分规则对象为空");
                        }
                        spPoint.MarkRule = rule;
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
        /// 获得评分组：LogicOper 为 And 时全部满足，否则满足其一；NotLeaf="1" 时为规则组
        /// </summary>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType)
        {
            MarkRule rule = new MarkRule();
            // Any LogicOper other than "And" (any case), including a missing one, gives 1 (Or).
            rule.LogicOper = "And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            // Required: an empty FullScore makes Convert.ToDecimal throw, which fails the whole
            // parse.
            rule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            // A leaf unless NotLeaf is exactly "1".
            rule.IsSingleSr = !"1".Equals(xmlElement.GetAttribute("NotLeaf"));
            foreach (XmlNode tmpNode in xmlElement.ChildNodes)
            {
                XmlElement tmp = tmpNode as XmlElement;
                if (tmp == null)
                {
                    continue;
                }
                // Children keep document order, which sets the evaluation order for And/Or and so
                // which Or rule scores.
                if (tmp.Name.ToLower() == "markrule")
                {
                    rule.MarkRuleLst.Add(GetMarkRule(tmp, WepType));
                }
                if (tmp.Name.ToLower() == "markrulegroup")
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
            foreach (XmlNode tmpNode in xmlElement.ChildNodes)
            {
                XmlElement c_Element = tmpNode as XmlElement;
                if (c_Element == null)
                {
                    continue;
                }
                if (tmpNode.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                {
                    rule.FindParams = GetFindParams(c_Element, WepType);
                }
                else if (tmpNode.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                {
                    rule.OperatorParam = new OperatorParam();
                    // Each flag is on only for the exact value "1".
                    rule.OperatorParam.CaseSensitive = "1".Equals(c_Element.GetAttribute("CaseSensitive"));
                    rule.OperatorParam.IgnoreAllBlanks = "1".Equals(c_Element.GetAttribute("IgnoreAllBlanks"));
                    rule.OperatorParam.IgnorePunctuations = "1".Equals(c_Element.GetAttribute("IgnorePunctuations"));
                    rule.OperatorParam.IgnoreQuotesCase = "1".Equals(c_Element.GetAttribute("IgnoreQuotesCase"));
                    rule.OperatorParam.IgnorePuncStrings = c_Element.GetAttribute("IgnorePuncStrings");
                    rule.OperatorParam.IgnorePuncWordStrings = c_Element.GetAttribute("IgnorePuncWordStrings");
                    // ValueType and the element text (OperType) are required integers; missing
                    // values throw. IsTrueOrFalseToInt defaults to 0.
                    rule.OperatorParam.ValueType = Convert.ToInt32(c_Element.GetAttribute("ValueType"));
                    rule.OperatorParam.IsTrueOrFalseToInt = c_Element.GetAttribute("IsTrueOrFalseToInt") == "" ? 0 : Convert.ToInt32(c_Element.GetAttribute("IsTrueOrFalseToInt"));
                    rule.OperatorParam.OperType = Convert.ToInt32(c_Element.InnerText);
                }
                else if (tmpNode.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                {
                    rule.StdAnswer = new StdAnswer();
                    List<string> lstValue = new List<string>();
                    foreach (XmlNode xn in c_Element.ChildNodes)
                    {
                        if (!(xn is XmlElement))
                        {
                            continue;
                        }
                        if (xn.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                        {
                            lstValue.Add(xn.InnerText);
                        }
                        else if (xn.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                        {
                            rule.StdAnswer.StdAnswerValueDesc = xn.InnerText;
                        }
                    }
                    // 一个 Value 为固定值，多个为列表
                    if (lstValue.Count == 0)
                    {
                        // At least one Value is required. A single Value is a fixed answer
                        // (AnsType 0); several form a list (AnsType 1).
                        throw new PingException("未定义标准作答");
                    }
                    else if (lstValue.Count == 1)
                    {
                        rule.StdAnswer.AnsType = 0;
                        rule.StdAnswer.StdAnswerText = lstValue[0];
                    }
                    else
                    {
                        rule.StdAnswer.AnsType = 1;
                        rule.StdAnswer.StdAnswerLst = lstValue;
                    }
                }
            }
            return rule;
        }

        /// <summary>
        /// 按题型创建查找参数，FindParams 的特性名即查找参数的属性名
        /// </summary>
        private static IFindParseParam GetFindParams(XmlElement c_Element, string WepType)
        {
            IFindParseParam findPara;
            if ("C".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                findPara = new ProgTextFindParamOfC();
            }
            else if ("CPlus".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                findPara = new ProgTextFindParamOfCPlus();
            }
            else if ("Java".Equals(WepType, StringComparison.OrdinalIgnoreCase))
            {
                findPara = new ProgTextFindParamOfJava();
            }
            else
            {
                // Reached only for JavaCompile, because ReadXMLAnsCont rejects every other type
                // outside C, CPlus and Java.
                ProgCompileOutputScoringOfJava compile = new ProgCompileOutputScoringOfJava();
                compile.CompilerPath = c_Element.GetAttribute("CompilerPath");
                compile.CompilerExe = c_Element.GetAttribute("CompilerExe");
                compile.CompileOptions = c_Element.GetAttribute("CompileOptions");
                compile.CompileOutput = c_Element.GetAttribute("CompileOutput");
                compile.JavaClassFileName = c_Element.GetAttribute("JavaClassFileName");
                compile.CompareType = StringUtils.SetFindParam(c_Element.GetAttribute("CompareType"));
                findPara = compile;
            }
            // Set last so they apply to every type, including the compile scorer.
            findPara.BeginFlag = c_Element.GetAttribute("BeginFlag");
            findPara.EndFlag = c_Element.GetAttribute("EndFlag");
            findPara.SeqOfFind = StringUtils.SetFindParam(c_Element.GetAttribute("SeqOfFind"));
            findPara.FileEncoding = c_Element.GetAttribute("FileEncoding");
            return findPara;
        }
        #endregion

        #region 添加评分满足条件和错误原因
        /// <summary>
        /// 每条规则向 alMR 添加六项：标准答案说明、标准答案、考生答案、对比操作符、对比结果、是否满足
        /// </summary>
        internal static string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            string inMsg = "";
            string[] pingInfoArr = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            // Error form: three fields with "Err" leading the third. Two blank slots pad it so
            // every rule takes six slots.
            if (pingInfoArr.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)
            {
                alMR.Add(pingInfoArr[0]);
                alMR.Add(pingInfoArr[1]);
                alMR.Add(pingInfoArr[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(PingRtn.ToString());
                inMsg = "标准答案：[" + pingInfoArr[0] + "] " + pingInfoArr[1]
                        + "\r\n"
                        + "                      错误信息：" + pingInfoArr[2].Substring(3)
                        + "\r\n";
            }
            else if (pingInfoArr.Length == 5)
            {
                // Any field count other than 3 (error form) or 5 adds nothing to alMR.
                for (int i = 0; i < 5; i++)
                {
                    alMR.Add(pingInfoArr[i]);
                }
                alMR.Add(PingRtn.ToString());
                inMsg = "标准答案：[" + pingInfoArr[0] + "] " + pingInfoArr[1]
                        + "\r\n"
                        + "                      考生答案：" + pingInfoArr[2]
                        + "\r\n"
                        + "                      对比操作符：" + pingInfoArr[3]
                        + "\r\n"
                        + "                      对比结果：" + pingInfoArr[4]
                        + "\r\n";
            }
            return inMsg;
        }

        /// <summary>
        /// 把 m_PingInfo 写成评分信息：第 0 层为各组，下层为 AddPingMarkRule 与 PingMarkRule 写入的规则列表
        /// </summary>
        internal static string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            string innerMsgInfo = "";
            // Level 0 walks m_PingInfo, one list per group.
            if (intLevel == 0)
            {
                for (int rootRtnCount = 0; rootRtnCount < Msg.Count; rootRtnCount++)
                {
                    ArrayList alGroup = Msg[rootRtnCount] as ArrayList;
                    if (alGroup == null)
                    {
                        continue;
                    }
                    string groupInfo = "";
                    // 第 0、1 项为文件名与解析方式，评分点从第 2 项起
                    for (int PingCount = 2; PingCount < alGroup.Count; PingCount++)
                    {
                        ArrayList PingArr = alGroup[PingCount] as ArrayList;
                        if (PingArr == null)
                        {
                            // A non-list item is a group error message from Ping's group-level
                            // PingException catch.
                            groupInfo += string.Format("\t{0}" + "\r\n" + "\r\n", alGroup[2]);
                            continue;
                        }
                        // A point counts as lost when its score is below its full mark. Without
                        // ShowAll, only lost points are printed.
                        bool lost = Convert.ToSingle(PingArr[2]) < Convert.ToSingle(PingArr[1]);
                        if (lost || ShowAll)
                        {
                            // PingCount - 1 turns list index 2 into point number 1.
                            groupInfo += string.Format("\t第 {0} 个评分点：(分值：{1}分)" + "\r\n", PingCount - 1, Math.Round(Convert.ToSingle(PingArr[1]), 1));
                            ArrayList alMarkRule = PingArr[4] as ArrayList;
                            if (alMarkRule != null)
                            {
                                groupInfo += ReplaceMessage(alMarkRule, ShowAll, 1);
                            }
                            groupInfo += string.Format("\t{0}{1}分" + "\r\n" + "\r\n", lost ? "错误：" : "正确：", Math.Round(Convert.ToSingle(PingArr[2]), 1));
                        }
                    }
                    // Groups with nothing to print are left out entirely, header included.
                    if (!string.IsNullOrEmpty(groupInfo))
                    {
                        innerMsgInfo += string.Format("第 {0} 组，评分文件：{1}" + "\r\n", rootRtnCount + 1, alGroup[0]) + groupInfo;
                    }
                }
                return innerMsgInfo;
            }

            intLevel++;
            // After the increment, top-level rules print at 2 tabs. ruleNo pads with intLevel - 2
            // zeros: rule 3 is "3" at level 2 and "03" at level 3. Beyond level 8 the six zeros
            // run out and Substring throws.
            string tabs = new string('\t', intLevel);
            // A header is a string "And|n" or "Or|n" in the first slot; splitting on '|' gives the
            // count n.
            bool hasHeader = Msg.Count > 0 && (Msg[0].ToString().ToUpper().Contains("AND|") || Msg[0].ToString().ToUpper().Contains("OR|"));
            if (ShowAll && hasHeader)
            {
                innerMsgInfo += string.Format("{0}共 {1} 条规则，{2}\r\n", tabs, Msg[0].ToString().Split('|')[1],
                    Msg[0].ToString().ToUpper().Contains("AND|") ? "需满足全部规则" : "需满足其中一条规则");
            }
            int levelRtn = 1;
            for (int rootRtnCount = hasHeader ? 1 : 0; rootRtnCount < Msg.Count; rootRtnCount++)
            {
                string ruleNo = "000000".Substring(0, intLevel - 2) + levelRtn;
                ArrayList alGroup = Msg[rootRtnCount] as ArrayList;
                if (alGroup != null)
                {
                    innerMsgInfo += string.Format("{0}规则{1}：" + "\r\n" + "{2}", tabs, ruleNo, ReplaceMessage(alGroup, ShowAll, intLevel));
                }
                else if (!ShowAll && Convert.ToBoolean(Msg[rootRtnCount + 5]))
                {
                    // 未要求显示全部时跳过已满足的规则
                    rootRtnCount += 5;
                }
                else
                {
                    // 六项一条规则：说明、标准答案、考生答案(或 "Err"+错误信息)、对比操作符、对比结果、是否满足
                    innerMsgInfo += string.Format("{0}规则{1}：{2}" + "\r\n", tabs, ruleNo, Msg[rootRtnCount]);
                    if (ShowAll)
                    {
                        innerMsgInfo += string.Format("{0}    标准答案：{1}" + "\r\n", tabs, Msg[rootRtnCount + 1]);
                        string ksAnswer = Msg[rootRtnCount + 2].ToString();
                        if (!ksAnswer.StartsWith("Err"))
                        {
                            innerMsgInfo += string.Format("{0}    考生答案：{1}" + "\r\n", tabs, ksAnswer);
                            innerMsgInfo += string.Format("{0}    对比操作符：{1}" + "\r\n", tabs, Msg[rootRtnCount + 3]);
                            innerMsgInfo += string.Format("{0}    对比结果：{1}" + "\r\n", tabs, Msg[rootRtnCount + 4]);
                        }
                        else
                        {
                            innerMsgInfo += string.Format("{0}    错误信息：{1}" + "\r\n", tabs, ksAnswer.Substring(3));
                        }
                    }
                    // Together with the loop's increment, this moves past all six slots of the
                    // entry.
                    rootRtnCount += 5;
                }
                // Skipped satisfied rules still take a number, so printed rule numbers can have
                // gaps.
                levelRtn++;
            }
            return innerMsgInfo;
        }
        #endregion
    }
}
