/*
 * Grades a student's word-processing document files against an XML answer specification and
 * produces a score and a readable report. Ping parses the specification with ReadXMLAnsCont,
 * GetMarkRuleGroup and GetMarkRule into groups of score points, each holding a tree of And/Or mark
 * rules. For each group it finds the target file under TestPath, opens it through COM with
 * GetOperObjectByType, and evaluates every point with GetScore and PingMarkRule. Each leaf check
 * appends a six-item record to a nested ArrayList through AddPingMarkRule, and ReplaceMessage
 * later walks that nesting to build GradingMessage. The COM application handle lives in objAppWps
 * from opening a group's file until CloseApp quits it and kills WINWORD processes; the TestPath,
 * GetTotalScore, AnsCont and AllGM setters must be used before Ping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.IO;
using System.Reflection;
using MinoNex.ParseParam;
using RalvaLin.Utils;

namespace MinoNex
{
    /// <summary>
    /// Instances keep per-run state in the fields below, so one instance grades one configuration
    /// at a time; the static helpers work only on their arguments.
    /// </summary>
    public  class KSWpsPing
    {
        /// <summary>
        /// Folder searched for each group's file; Ping appends a trailing backslash to it in place,
        /// so the stored value can change after the first call.
        /// </summary>
        private string m_TestPath = "";
        /// <summary>
        /// Total marks to distribute: each point's share is its weight divided by the sum of all
        /// weights, multiplied by this value.
        /// </summary>
        private float m_GetTotalScore = 0;
        /// <summary>
        /// Mostly appended to with +=; only the missing-folder exit at the start of Ping replaces
        /// it, so other runs on one instance keep earlier text in front of new messages.
        /// </summary>
        private String m_ShowErr = "";
        /// <summary>
        /// Report text from ReplaceMessage, appended once per Ping run that gets past parsing and
        /// never reset here.
        /// </summary>
        private String m_GradingMessage = "";
        /// <summary>
        /// Specification body without an XML declaration; ReadXMLAnsCont prepends the declaration
        /// itself.
        /// </summary>
        private string m_AnsCont = "";
        /// <summary>
        /// Nested report data, one ArrayList per group; null until a run parses successfully, then
        /// replaced by a fresh list on each such run.
        /// </summary>
        private ArrayList m_PingInfo = null;
        /// <summary>
        /// When true the report lists passing points and full details of every rule; when false
        /// only points that lost marks and the descriptions of failing rules.
        /// </summary>
        private bool m_AllGM = false;
        /// <summary>
        /// 被评分文件所在的文件夹路径
        /// </summary>
        public string TestPath
        {
            // Stored as given; Ping checks that it names an existing folder and adds a trailing
            // backslash if missing.
            set { m_TestPath = value; }
        }

        /// <summary>
        /// 评分文件分值
        /// </summary>
        public float GetTotalScore
        {
            set { m_GetTotalScore = value; }
        }

        /// <summary>
        /// 返回失败原因
        /// </summary>
        public string ShowErr
        {
            get { return m_ShowErr; }
        }

        /// <summary>
        /// 评分文件对应的解析约定
        /// </summary>
        public string AnsCont
        {
            set { m_AnsCont = value; }
        }

        /// <summary>
        /// 学生得分
        /// 如果评分失败，返回 -1
        /// </summary>
        public float Ping()
        {
            // Runs the whole grading: checks the folder, parses the specification, sums the
            // weights, then scores each group and point, collecting messages in m_ShowErr and
            // structured results in m_PingInfo. Returns the awarded total as a float, or -1 when
            // parsing fails, the specification has no groups, a group hits an exception other than
            // PingException, or the outer catch fires.
            decimal retScore = 0;
            try
            {
                if (m_TestPath == "" || !Directory.Exists(m_TestPath))
                {
                    m_ShowErr = "被评分文件所在的文件夹不存在。";
                    // retScore is still 0 here, so a missing or empty folder path yields 0, with
                    // the reason replacing any earlier ShowErr text.
                    return Convert.ToSingle(retScore); ;
                }
                // Normalised once and stored back in the field, so later calls find it already
                // ending in a backslash.
                if (!m_TestPath.EndsWith("\\"))
                {
                    m_TestPath = m_TestPath + "\\";
                }

                // ReadXMLAnsCont writes its own reason to m_ShowErr before returning null, so
                // nothing is added here.
                List<ScorePointGroup> SPGroups = ReadXMLAnsCont(m_AnsCont);
                if (SPGroups == null)
                {
                    return -1;
                }
                else if (SPGroups.Count == 0)
                {
                    m_ShowErr = "评分约定解析后，约定个数为 0";
                    return -1;
                }

                // Sum of the weights of all points in all groups, computed with the same three
                // cases used to score each point, so the full shares add up to GetTotalScore.
                // Example: weights 2, 3 and 5 with GetTotalScore 20 give shares of 4, 6 and 10.
                decimal teStdTotalWeight = 0;
                foreach (ScorePointGroup spg in SPGroups)
                {
                    foreach (ScorePointDefine spd in spg.ScorePointDefineLst)
                    {
                        teStdTotalWeight += GetTotalWeight(spd.MarkRule);
                    }
                }

                // Fresh report list for this run; each group adds one entry in the finally block,
                // even when it fails.
                m_PingInfo = new ArrayList();
                int spgCount = 0;
                bool groupFailed = false;
                foreach (ScorePointGroup spg in SPGroups)
                {
                    string spgCompName = "";
                    spgCount++;
                    // Layout relied on by ReplaceMessage: index 0 the file name, index 1 the parse
                    // label, then one five-item list per score point, or a single error string
                    // when the group fails before its points are scored.
                    ArrayList spgMsg = new ArrayList();
                    spgMsg.Add(spg.FileName);
                    // Only recorded in the report; the file below is opened through COM the same
                    // way whatever this value is.
                    string parseType = (spg.ParseType == 1) ? "Com" : "OpenXML";
                    spgMsg.Add(parseType);
                    try
                    {
                        // When the exact name exists it is used directly; otherwise the region
                        // below looks for a near match.
                        spgCompName = Path.Combine(m_TestPath, spg.FileName);
                        if (string.IsNullOrEmpty(spg.FileName) || !File.Exists(spgCompName))
                        {
                            #region 极限情况考虑(WPS打开加.doc，或文件名重复情况)
                            // Splits at the first dot: "Report.docx" gives base "Report" and
                            // extension ".docx", so the pattern is "Report*.docx"; a name without
                            // a dot gets an empty extension, and an empty FileName gives the
                            // pattern "*", which matches every file in the folder.
                            int idefind = spg.FileName.IndexOf(".");
                            if (idefind < 0) idefind = spg.FileName.Length;
                            string spgFileFG = spg.FileName.Substring(0, idefind);
                            string spgFileExt = spg.FileName.Substring(idefind);

                            DirectoryInfo rdDir = new DirectoryInfo(m_TestPath);
                            FileInfo[] relFiles = rdDir.GetFiles(spgFileFG + "*" + spgFileExt);
                            foreach (FileInfo outf in relFiles)
                            {
                                // Accepts a file whose name, with spaces removed, equals the
                                // expected name or the expected name with its extension repeated,
                                // ignoring case; for "Report.docx" that covers "Report .docx" and
                                // "Report.docx.docx".
                                if (outf.Name.Replace(" ", "").Equals(spg.FileName, StringComparison.OrdinalIgnoreCase) ||
                                     outf.Name.Replace(" ", "").Equals(spg.FileName + spgFileExt, StringComparison.OrdinalIgnoreCase))
                                {
                                    spgCompName = outf.FullName;
                                    break;
                                }
                            }

                            // Without such a match, the first file from the pattern search is
                            // used; GetFiles does not promise any order, so with several
                            // candidates the choice depends on the file system.
                            if (!File.Exists(spgCompName))
                            {
                                if (relFiles.Length > 0)
                                {
                                    spgCompName = Path.Combine(m_TestPath, relFiles[0].Name);
                                }
                                else
                                {
                                    // This PingException is caught by the group handler below,
                                    // which records the message as the group's report entry and
                                    // does not set the -1 result.
                                    throw new PingException(string.Format("评分目标文件‘{0}’不存在。\r\n", spg.FileName));
                                }
                            }
                            #endregion 
                        }

                        /*文件异常情况考虑*/
                        FileInfo fileInfo = new FileInfo(spgCompName);
                        // Length is a whole number of bytes, so the 0.01 test rejects only empty
                        // files. After dividing by 1024 twice the value is in mebibytes:
                        // 104,857,600 bytes is exactly 100 and allowed, one byte more is rejected.
                        Double filelen = fileInfo.Length;
                        if (filelen <= 0.01)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’大小为0。", spg.FileName));
                        }
                        filelen = filelen / 1024 / 1024;
                        if (filelen > 100)
                        {
                            throw new PingException(string.Format("评分目标文件‘{0}’超过系统的大小限制(100M)。", spg.FileName));
                        }
                        // Sets objAppWps as a side effect; CloseApp in the finally block relies on
                        // that to quit the application even if opening the document throws.
                        object oOperObject = GetOperObjectByType(spgCompName, spg.PassWord);

                        int scoreCount = 0;
                        // Each point is scored inside its own try, so a failure there only adds a
                        // message, leaves getScore at 0, and the finally still records the point.
                        foreach (ScorePointDefine spd in spg.ScorePointDefineLst)
                        {
                            scoreCount++;
                            ArrayList scorePointMsg = new ArrayList();
                            decimal totalScore = 0;
                            decimal getScore = 0;
                            try
                            {
                                string pingMsg = "";
                                MarkRule markRule = spd.MarkRule;

                                #region 解析对象
                                // Three cases, matching GetTotalWeight: a single child rule is
                                // scored alone with its own FullScore; several children combined
                                // with And use the group's FullScore; several combined with Or use
                                // the largest child FullScore as the point's maximum.
                                if (markRule.MarkRuleLst.Count == 1)
                                {
                                    // Example: child FullScore 3, total weight 10 and
                                    // GetTotalScore 20 give 3 / 10 * 20 = 6. A total weight of 0
                                    // makes this decimal division throw, and the per-point catch
                                    // records it.
                                    totalScore = markRule.MarkRuleLst[0].FullScore / teStdTotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    // The child is passed straight to GetScore, not through
                                    // PingMarkRule, so its own IsSingleSr flag and children are
                                    // not consulted here.
                                    if (GetScore(oOperObject, spgCompName, markRule.MarkRuleLst[0], out pingMsg))
                                    {
                                        pingMsg = AddPingMarkRule(pingMsg, true, scorePointMsg);
                                        getScore = totalScore;
                                        retScore += getScore;
                                    }
                                    else
                                    {
                                        pingMsg = AddPingMarkRule(pingMsg, false, scorePointMsg);
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", spgCount, scoreCount, pingMsg);
                                    }
                                }
                                else if (markRule.LogicOper == 0)
                                {
                                    // The first item of a rule list names its combinator and child
                                    // count, for example "And|3"; ReplaceMessage reads it back to
                                    // print a header and skips it when listing rules.
                                    scorePointMsg.Add("And|" + markRule.MarkRuleLst.Count.ToString());
                                    bool pingRtn = true;
                                    totalScore = markRule.FullScore / teStdTotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    foreach (MarkRule mr in markRule.MarkRuleLst)
                                    {
                                        // Stops at the first failing child, so later children are
                                        // neither evaluated nor reported, and the point earns all
                                        // of its share or nothing.
                                        pingRtn = PingMarkRule(oOperObject, spgCompName, mr, ref scorePointMsg, out pingMsg);
                                        if (!pingRtn)
                                        {
                                            m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", spgCount, scoreCount, pingMsg);
                                            break;
                                        }
                                    }
                                    if (pingRtn)
                                    {
                                        getScore = totalScore;
                                        retScore += getScore;
                                    }
                                }
                                else if (markRule.LogicOper == 1)
                                {
                                    scorePointMsg.Add("Or|" + markRule.MarkRuleLst.Count.ToString());
                                    // Starting at -1 lets any non-negative child weight replace
                                    // it; the largest becomes the point's displayed maximum.
                                    totalScore = -1;
                                    foreach (MarkRule mr in markRule.MarkRuleLst)
                                    {
                                        if (mr.FullScore > totalScore)
                                        {
                                            totalScore = mr.FullScore;
                                        }
                                    }
                                    totalScore = totalScore / teStdTotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                    bool toalPingRtn = false;
                                    string totalErrorInfo = "";
                                    // Children are tried in order and the first that passes awards
                                    // its own weight, so a lighter child gives a partial score.
                                    // Example: weights 4 and 2, total weight 10, GetTotalScore 20:
                                    // the maximum shown is 8, and if only the second passes the
                                    // point earns 4.
                                    foreach (MarkRule mr in markRule.MarkRuleLst)
                                    {
                                        bool pingRtn = false;
                                        if (PingMarkRule(oOperObject, spgCompName, mr, ref scorePointMsg, out pingMsg))
                                        {
                                            getScore = mr.FullScore / teStdTotalWeight * Convert.ToDecimal(m_GetTotalScore);
                                            retScore += getScore;
                                            toalPingRtn = true;
                                            break;
                                        }
                                        else
                                        {
                                            // Messages of the failing children are joined and
                                            // reported only if none passes.
                                            totalErrorInfo += pingMsg;
                                        }
                                    }
                                    if (!toalPingRtn)
                                    {
                                        m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点：{2}\r\n", spgCount, scoreCount, totalErrorInfo);
                                    }
                                }
                                #endregion

                            }
                            catch (PingException pex)
                            {
                                // Neither per-point handler changes the result to -1; the point
                                // simply earns nothing and the reason is added to ShowErr.
                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，{2}。\r\n", spgCount, scoreCount, pex.Message);
                            }
                            catch (Exception ex)
                            {

                                m_ShowErr += string.Format("第 {0} 组第 {1} 个评分点，评分程序发生异常，详细信息如下：{2}\r\n", spgCount, scoreCount, ex.Message);
                            }
                            finally
                            {
                                // Five items per point: name, maximum share, earned share,
                                // description and the nested rule messages; ReplaceMessage
                                // compares items 2 and 1 to decide whether the point lost marks.
                                ArrayList spdMsg = new ArrayList();
                                spdMsg.Add(spd.WepName);
                                spdMsg.Add(totalScore);
                                spdMsg.Add(getScore);
                                spdMsg.Add(spd.ScorePointDesc);
                                spdMsg.Add(scorePointMsg);
                                spgMsg.Add(spdMsg);
                            }
                        }
                        // Closes the document with wdDoNotSaveChanges so nothing done while
                        // reading is written back; failures are ignored because CloseApp quits the
                        // application in the finally block anyway.
                        try
                        {
                            object missing = System.Type.Missing;
                            object saveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
                            Word._Document objDoc;
                            // The as-cast makes this step do nothing when the opened object is not
                            // a Word document.
                            objDoc = oOperObject as Word._Document;
                            if (objDoc != null)
                            {
                                objDoc.Close(ref saveChanges, ref missing, ref missing);
                                objDoc = null;
                            }
                        }
                        catch
                        {
                        }

                    }
                    catch (PingException pex)
                    {
                        // The message becomes the group's third report entry, which ReplaceMessage
                        // prints in place of point details.
                        m_ShowErr += string.Format("第 {0} 组，{1}。\r\n", spgCount, pex.Message);
                        spgMsg.Add(pex.Message);

                    }
                    catch (Exception ex)
                    {
                        m_ShowErr += string.Format("第 {0} 组，评分程序发生异常，详细信息如下：{1}\r\n", spgCount, ex.Message);
                        spgMsg.Add("评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。");
                        // Any other exception marks the whole result as -1. Later groups are still
                        // graded and still write to the report; the result is set to -1 again after
                        // all groups finish.
                        retScore = -1;
                        groupFailed = true;
                    }
                    finally
                    {
                        // Runs for every group, successful or not, so m_PingInfo gets one entry
                        // per parsed group and each opened application is closed before the next
                        // group opens its own.
                        m_PingInfo.Add(spgMsg);
                        CloseApp();
                    }
                }
                if (groupFailed)
                {
                    retScore = -1;
                }
                // Builds the text report from the collected data and appends it to GradingMessage
                // rather than replacing it.
                m_GradingMessage += ReplaceMessage(m_PingInfo, m_AllGM);
            }
            catch (Exception ex)
            {
                // Catches anything outside the per-group handlers, such as an error while summing
                // weights or building the report; this text has no trailing line break.
                m_ShowErr += "评分程序发生异常，详细信息如下：" + ex.Message;
                retScore = -1;
            }
            return Convert.ToSingle(retScore);
        }
        /// <summary>
        /// Returns the weight one score point contributes to the denominator, with the same case
        /// split Ping uses: the only child's FullScore, the group's own FullScore for And, or the
        /// largest child FullScore for Or. With no children, And yields the group's FullScore and
        /// Or yields -1, since no child replaces the starting value.
        /// </summary>
        internal static decimal GetTotalWeight(MarkRule markRule)
        {
            decimal totalWeight = 0;
            if (markRule.MarkRuleLst.Count == 1)
            {
                totalWeight += markRule.MarkRuleLst[0].FullScore;
            }
            else if (markRule.LogicOper == 0)
            {
                totalWeight += markRule.FullScore;
            }
            else if (markRule.LogicOper == 1)
            {
                decimal maxScore = -1;
                foreach (MarkRule mr in markRule.MarkRuleLst)
                {
                    if (mr.FullScore > maxScore)
                    {
                        maxScore = mr.FullScore;
                    }
                }
                totalWeight += maxScore;
            }
            return totalWeight;
        }
        /// <summary>
        /// Evaluates one rule recursively and appends its messages to MsgInfo. A leaf (IsSingleSr
        /// true) is checked with GetScore; a group with one child checks that child directly with
        /// GetScore; a group with several children builds a new sublist headed "And|n" or "Or|n",
        /// recurses into it and adds the sublist to MsgInfo as one element, which is how
        /// ReplaceMessage sees nesting. ErrorInfo receives failure text, and an empty child list
        /// throws PingException.
        /// </summary>
        internal static bool PingMarkRule(object obj, string PingFile, MarkRule markRule, ref ArrayList MsgInfo, out string ErrorInfo)
        {
            string pingMsg = "";
            string pmTemp = "";
            ErrorInfo = "";
            if (!markRule.IsSingleSr)
            {
                int LogicOper = markRule.LogicOper;
                List<MarkRule> MarkRuleLst = markRule.MarkRuleLst;
                if (MarkRuleLst == null || MarkRuleLst.Count == 0) { throw new PingException("没有定义评分规则"); }
                // The single-child case adds the child's messages directly to MsgInfo, with no
                // sublist or header.
                if (MarkRuleLst.Count == 1)
                {
                    bool pRet = GetScore(obj, PingFile, MarkRuleLst[0], out pingMsg);
                    pingMsg = AddPingMarkRule(pingMsg, pRet, MsgInfo);
                    if (pRet)
                    {
                        return true;
                    }
                    else
                    {
                        ErrorInfo += pingMsg;
                    }
                }
                else
                {
                    // And stops at the first failing child and returns false; children after it
                    // never reach the sublist.
                    if (LogicOper == 0)
                    {
                        ArrayList subMarkRule = new ArrayList();
                        subMarkRule.Add("And|" + markRule.MarkRuleLst.Count.ToString());
                        bool pgRet = true;
                        foreach (MarkRule mr in MarkRuleLst)
                        {
                            pingMsg = "";
                            pmTemp = "";
                            pgRet = PingMarkRule(obj, PingFile, mr, ref subMarkRule, out pmTemp);
                            if (!pgRet)
                            {
                                ErrorInfo += pmTemp;
                                break;
                            }
                        }
                        MsgInfo.Add(subMarkRule);
                        return pgRet;
                    }
                    // Or evaluates every child even after one passes, so all of them appear in the
                    // report, and pgRet stays true once set. Failure text is gathered only until
                    // the first pass and cleared at the end if any child passed.
                    if (LogicOper == 1)
                    {
                        ArrayList subMarkRule = new ArrayList();
                        subMarkRule.Add("Or|" + markRule.MarkRuleLst.Count.ToString());
                        bool pgRet = false;
                        foreach (MarkRule mr in MarkRuleLst)
                        {
                            pgRet |= PingMarkRule(obj, PingFile, mr, ref subMarkRule, out pmTemp);
                            if (!pgRet)
                            {
                                ErrorInfo += pmTemp;
                            }
                        }
                        if (pgRet)
                        {
                            ErrorInfo = "";
                        }
                        MsgInfo.Add(subMarkRule);
                        return pgRet;
                    }
                }
                // Reached when the only child fails or LogicOper is neither 0 nor 1;
                // GetMarkRuleGroup only produces 0 or 1.
                return false;
            }
            else
            {
                bool pRet = GetScore(obj, PingFile, markRule, out pingMsg);
                pingMsg = AddPingMarkRule(pingMsg, pRet, MsgInfo);
                if (pRet)
                {
                    return true;
                }
                else
                {
                    ErrorInfo += pingMsg;
                    return false;
                }
            }

        }
        /// <summary>
        /// Reads the student's value with the rule's FindParams from the open document and compares
        /// it with the standard answer: a list result goes to IsEqualStdAnswerLst, otherwise the
        /// text goes to IsEqualStdAnswer. When the reader reports an error the comparison is
        /// skipped and the result stays false. ScoreMsg joins fields with "@#$": description and
        /// standard answer, then either "Err" plus the error, or the student's answer, the operator
        /// description and the comparison message, giving the three or five parts AddPingMarkRule
        /// expects.
        /// </summary>
        internal static bool GetScore(object obj, string PingFile, MarkRule markRule, out string ScoreMsg)
        {
            ScoreMsg = "";
            KsAnswerOfString pStdAnswer = markRule.FindParams.GetKsAnswer(obj, PingFile);
            string pMsg = "";
            bool cPing = false;
            if (String.IsNullOrEmpty(pStdAnswer.ErrInfo))
            {
                if (pStdAnswer.LstResult == null)
                {
                    cPing = StringUtils.IsEqualStdAnswer(markRule.OperatorParam, pStdAnswer.KsAnswerTxt, markRule.StdAnswer, ref pMsg);
                }
                else
                {
                    cPing = StringUtils.IsEqualStdAnswerLst(markRule.OperatorParam, pStdAnswer.LstResult, markRule.StdAnswer, ref pMsg);
                }
            }
            ScoreMsg += markRule.StdAnswer.StdAnswerValueDesc;
            ScoreMsg += "@#$" + markRule.StdAnswer.GetStdAnswerToString();
            if (!String.IsNullOrEmpty(pStdAnswer.ErrInfo))
            {
                ScoreMsg += "@#$Err" + pStdAnswer.ErrInfo;
            }
            else
            {
                ScoreMsg += "@#$" + pStdAnswer.GetKsAnswerInfo();
                ScoreMsg += "@#$" + StringUtils.GetOperDesc(markRule.OperatorParam.OperType);
                ScoreMsg += "@#$" + pMsg;
            }

            return cPing;
        }
        /// <summary>
        /// Turns the specification into score point groups. The root must be QuestItem; each child
        /// element is a group with FileName, ParseType (0 when absent) and PassWord, and each of
        /// its child elements is a score point whose WepType must be one of seven supported kinds.
        /// An unsupported kind or a point without a rule group aborts the whole parse with its
        /// reason in m_ShowErr and null returned; other failures give the generic message and null,
        /// and an empty root gives an empty list.
        /// </summary>
        private List<ScorePointGroup> ReadXMLAnsCont(string strAnsCont)
        {
            // The content is expected to begin at its root element, since the declaration is added
            // here.
            strAnsCont = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + strAnsCont;
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities referenced in the text are not fetched.
            xml.XmlResolver = null;
            XmlNode rootNode = null;
            try
            {
                try
                {
                    xml.LoadXml(strAnsCont);
                }
                catch /*避免UTF8保存时包括首部(239,187,191)三个字节，导致读取失败*/
                {
                    using (MemoryStream MS = new MemoryStream(Encoding.UTF8.GetBytes(strAnsCont)))
                    {
                        xml.Load(MS);
                    }
                }

                // A missing QuestItem root leaves rootNode null; reading ChildNodes then throws
                // and the generic handler returns null.
                rootNode = xml.SelectSingleNode("/QuestItem");
                List<ScorePointGroup> xrLst = new List<ScorePointGroup>();
                XmlNodeList xmlNodes = rootNode.ChildNodes;
                foreach (XmlNode pXii in xmlNodes)
                {
                    XmlElement xe = pXii as XmlElement;
                    if (xe != null)
                    {
                        string FileName = xe.GetAttribute("FileName");

                        string strParseType = xe.GetAttribute("ParseType");
                        // Non-numeric text makes Convert.ToInt32 throw, which also ends in the
                        // generic parse failure.
                        int ParseType = string.IsNullOrEmpty(strParseType) ? 0 : Convert.ToInt32(strParseType);
                        ScorePointGroup xrItem = new ScorePointGroup();
                        xrItem.FileName = FileName;
                        xrItem.ParseType = ParseType;
                        xrItem.PassWord = xe.GetAttribute("PassWord");
                        XmlNodeList xmlIterms = xe.ChildNodes;
                        List<ScorePointDefine> xrIterm = new List<ScorePointDefine>();
                        foreach (XmlNode pXi in xmlIterms)
                        {
                            XmlElement pXe = pXi as XmlElement;
                            if (pXe != null)
                            {
                                string strIsSingleMarkRule = pXe.GetAttribute("IsSingleMarkRule");
                                int IsSingleMarkRule = string.IsNullOrEmpty(strIsSingleMarkRule) ? 0 : Convert.ToInt32(strIsSingleMarkRule);
                                string WepName = pXe.GetAttribute("WepName");
                                string WepType = pXe.GetAttribute("WepType");
                                // Checked before the point's rules are read, so GetMarkRule only
                                // ever receives one of these seven kinds.
                                if (!("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase) || "FormatParaGraph".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                     || "TableTest".Equals(WepType, StringComparison.OrdinalIgnoreCase) || "TableSelectRowCol".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    || "PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase) || "FormatColumns".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    || "FormatPicture".Equals(WepType, StringComparison.OrdinalIgnoreCase)
                                    ))
                                { throw new PingException("暂不支持题型'" + WepType + "'的解析"); }
                                ScorePointDefine xrdItem = new ScorePointDefine();
                                xrdItem.IsSingleMarkRule = IsSingleMarkRule;
                                xrdItem.WepName = WepName;
                                xrdItem.WepType = WepType;
                                MarkRule markRule = null;
                                foreach (XmlNode pXc in pXe.ChildNodes)
                                {
                                    XmlElement moreXE = pXc as XmlElement;
                                    if (moreXE != null)
                                    {
                                        // Names are matched case-insensitively through ToLower; if
                                        // a point holds several MarkRuleGroup elements the last
                                        // one wins, and elements with other names are ignored.
                                        if (moreXE.Name.ToLower() == "markrulegroup")
                                        {
                                            markRule = GetMarkRuleGroup(moreXE, WepType, ParseType, 1);
                                        }
                                        if (moreXE.Name.ToLower() == "scorepointdesc")
                                        {
                                            xrdItem.ScorePointDesc = moreXE.InnerText;
                                        }
                                    }
                                }
                                // A point without a MarkRuleGroup fails the whole specification,
                                // not only that point.
                                if (markRule == null) { throw new PingException("解析评分规则对象为空"); }
                                xrdItem.MarkRule = markRule;
                                xrIterm.Add(xrdItem);
                            }
                        }
                        xrItem.ScorePointDefineLst = xrIterm;
                        xrLst.Add(xrItem);
                    }
                }
                return xrLst;
            }
            catch (PingException pex)
            {
                m_ShowErr += pex.Message;
                return null;
            }
            catch (Exception)
            {
                m_ShowErr += "约定解析失败。";
                return null;
            }
        }
        /// <summary>
        /// Builds a group node from a MarkRuleGroup element and recurses into child MarkRule and
        /// MarkRuleGroup elements in document order. LogicOper is 0 only for "And" in any case; any
        /// other or missing value means Or (1). The node counts as a leaf unless NotLeaf is exactly
        /// "1". FullScore must be a decimal: a missing attribute comes back as an empty string and
        /// Convert.ToDecimal throws.
        /// </summary>
        private MarkRule GetMarkRuleGroup(XmlElement xmlElement, string WepType, int ParseType, int Level)
        {
            MarkRule SubMarkRule = new MarkRule();
            SubMarkRule.LogicOper = ("And".Equals(xmlElement.GetAttribute("LogicOper"), StringComparison.OrdinalIgnoreCase)) ? 0 : 1;
            SubMarkRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            SubMarkRule.IsSingleSr = !("1".Equals(xmlElement.GetAttribute("NotLeaf")));
            SubMarkRule.Level = Level;
            // Children get Level + 1: a top group at level 1 has children at level 2, and a nested
            // group's children are at level 3.
            Level++;
            List<MarkRule> SubMarkRuleLst = new List<MarkRule>();
            foreach (XmlNode pXc in xmlElement.ChildNodes)
            {
                XmlElement subXE = pXc as XmlElement;
                if (subXE != null)
                {
                    if (subXE.Name.ToLower() == "markrule")
                    {
                        SubMarkRuleLst.Add(GetMarkRule(subXE, WepType, ParseType, Level));
                    }
                    if (subXE.Name.ToLower() == "markrulegroup")
                    {
                        SubMarkRuleLst.Add(GetMarkRuleGroup(subXE, WepType, ParseType, Level));
                    }
                }
            }
            SubMarkRule.MarkRuleLst = SubMarkRuleLst;
            return SubMarkRule;
        }
        /// <summary>
        /// Builds a leaf rule from a MarkRule element: FindParams picks a COM reader class by
        /// WepType and fills its locator attributes, OperatorParam holds the comparison options and
        /// operator code, and StdAnswer holds the expected value. A repeated child element
        /// overwrites the earlier one, and a missing one leaves that part unset.
        /// </summary>
        private MarkRule GetMarkRule(XmlElement xmlElement, string WepType, int ParseType, int Level)
        {
            MarkRule SubMarkRule = new MarkRule();
            SubMarkRule.FullScore = Convert.ToDecimal(xmlElement.GetAttribute("FullScore"));
            SubMarkRule.Level = Level;
            foreach (XmlNode pXc in xmlElement.ChildNodes)
            {
                XmlElement subXE = pXc as XmlElement;
                if (subXE != null)
                {
                    if (pXc.Name.Equals("FindParams", StringComparison.OrdinalIgnoreCase))
                    {
                        if ("ParaFind".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.WpsParseParamOfParaFindCom FindParams = new Com.WpsParseParamOfParaFindCom();
                            FindParams.Para = ScoringConst.SetFindParam(subXE.GetAttribute("Para"));
                            FindParams.Find = subXE.GetAttribute("Find");
                            FindParams.Count = ScoringConst.SetFindParam(subXE.GetAttribute("Count"));
                            FindParams.OpvbKey = OfficePropValueBase.SetStdAnswer(subXE);
                            SubMarkRule.FindParams = FindParams;
                        }
                        else if ("FormatParaGraph".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.WpsParseParamOfFormatParaGraphCom FindParams = new Com.WpsParseParamOfFormatParaGraphCom();
                            FindParams.Para = ScoringConst.SetFindParam(subXE.GetAttribute("Para"));
                            FindParams.FindWordString = subXE.GetAttribute("FindWordString");
                            FindParams.DropCapNum = ScoringConst.SetFindParam(subXE.GetAttribute("DropCapNum"));
                            // ConversionUnit is assigned only when the attribute has text, so
                            // otherwise the reader keeps its own default.
                            if (!string.IsNullOrWhiteSpace(subXE.GetAttribute("ConversionUnit")))
                            {
                                FindParams.ConversionUnit = subXE.GetAttribute("ConversionUnit");
                            }
                            FindParams.OpvbKey = OfficePropValueBase.SetStdAnswer(subXE);
                            SubMarkRule.FindParams = FindParams;
                        }
                        else if ("TableTest".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.WpsParseParamOfTableTestCom FindParams = new Com.WpsParseParamOfTableTestCom();
                            FindParams.Row = ScoringConst.SetFindParam(subXE.GetAttribute("Row"));
                            FindParams.Col = ScoringConst.SetFindParam(subXE.GetAttribute("Col"));
                            FindParams.TableNo = ScoringConst.SetFindParam(subXE.GetAttribute("TableNo"));
                            if (!string.IsNullOrWhiteSpace(subXE.GetAttribute("ConversionUnit")))
                            {
                                FindParams.ConversionUnit = subXE.GetAttribute("ConversionUnit");
                            }
                            FindParams.Count = ScoringConst.SetFindParam(subXE.GetAttribute("Count"));
                            FindParams.OpvbKey = OfficePropValueBase.SetStdAnswer(subXE);
                            SubMarkRule.FindParams = FindParams;
                        }
                        else if ("TableSelectRowCol".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.WpsParseParamOfTableSelectRowColCom FindParams = new Com.WpsParseParamOfTableSelectRowColCom();
                            FindParams.Row = ScoringConst.SetFindParam(subXE.GetAttribute("Row"));
                            FindParams.Col = ScoringConst.SetFindParam(subXE.GetAttribute("Col"));
                            FindParams.TableNo = ScoringConst.SetFindParam(subXE.GetAttribute("TableNo"));
                            FindParams.Find = subXE.GetAttribute("Find");
                            FindParams.OpvbKey = OfficePropValueBase.SetStdAnswer(subXE);
                            SubMarkRule.FindParams = FindParams;
                        }
                        else if ("PageSetup".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.WpsParseParamOfPageSetupCom FindParams = new Com.WpsParseParamOfPageSetupCom();
                            FindParams.SectionsNum = ScoringConst.SetFindParam(subXE.GetAttribute("SectionsNum"));
                            FindParams.Find = subXE.GetAttribute("Find");
                            FindParams.OpvbKey = OfficePropValueBase.SetStdAnswer(subXE);
                            SubMarkRule.FindParams = FindParams;
                        }
                        else if ("FormatColumns".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.WpsParseParamOfFormatColumnsCom FindParams = new Com.WpsParseParamOfFormatColumnsCom();
                            FindParams.Para = ScoringConst.SetFindParam(subXE.GetAttribute("Para"));
                            FindParams.Find = subXE.GetAttribute("Find");
                            FindParams.FndCount = ScoringConst.SetFindParam(subXE.GetAttribute("FndCount"));
                            if (!string.IsNullOrWhiteSpace(subXE.GetAttribute("ConversionUnit")))
                            {
                                FindParams.ConversionUnit = subXE.GetAttribute("ConversionUnit");
                            }
                            FindParams.OpvbKey = OfficePropValueBase.SetStdAnswer(subXE);
                            SubMarkRule.FindParams = FindParams;
                        }
                        else if ("FormatPicture".Equals(WepType, StringComparison.OrdinalIgnoreCase))
                        {
                            Com.WpsParseParamOfFormatPictureCom FindParams = new Com.WpsParseParamOfFormatPictureCom();
                            FindParams.OpvbKey = OfficePropValueBase.SetStdAnswer(subXE);
                            SubMarkRule.FindParams = FindParams;
                        }
                    }
                    if (pXc.Name.Equals("OperatorParam", StringComparison.OrdinalIgnoreCase))
                    {
                        SubMarkRule.OperatorParam = new OperatorParam();
                        // Each flag is true only for the exact value "1"; any other value,
                        // including absence, gives false.
                        SubMarkRule.OperatorParam.CaseSensitive = "1".Equals(subXE.GetAttribute("CaseSensitive"));
                        SubMarkRule.OperatorParam.IgnoreAllBlanks = "1".Equals(subXE.GetAttribute("IgnoreAllBlanks"));
                        SubMarkRule.OperatorParam.IgnorePunctuations = "1".Equals(subXE.GetAttribute("IgnorePunctuations"));
                        SubMarkRule.OperatorParam.IgnoreQuotesCase = "1".Equals(subXE.GetAttribute("IgnoreQuotesCase"));
                        SubMarkRule.OperatorParam.IgnorePuncStrings = subXE.GetAttribute("IgnorePuncStrings");
                        SubMarkRule.OperatorParam.IgnorePuncWordStrings = subXE.GetAttribute("IgnorePuncWordStrings");
                        // ValueType and OperType have no default: an empty or non-numeric value
                        // throws and fails the whole parse, whereas IsTrueOrFalseToInt falls back
                        // to 0 when absent.
                        SubMarkRule.OperatorParam.ValueType = Convert.ToInt32(subXE.GetAttribute("ValueType"));
                        SubMarkRule.OperatorParam.IsTrueOrFalseToInt = (subXE.GetAttribute("IsTrueOrFalseToInt") == "") ? 0 : Convert.ToInt32(subXE.GetAttribute("IsTrueOrFalseToInt"));
                        SubMarkRule.OperatorParam.OperType = Convert.ToInt32(subXE.InnerText);
                    }
                    if (pXc.Name.Equals("StdAnswer", StringComparison.OrdinalIgnoreCase))
                    {
                        SubMarkRule.StdAnswer = new StdAnswer();
                        string strAnsType = subXE.GetAttribute("AnsType");
                        // AnsType 0 or absent reads a single Value, the last one winning if
                        // repeated; 1 collects every Value into a list in order; any other number
                        // only sets AnsType and leaves the text and list unset.
                        SubMarkRule.StdAnswer.AnsType = string.IsNullOrEmpty(strAnsType) ? 0 : Convert.ToInt32(strAnsType);
                        if (string.IsNullOrEmpty(strAnsType) || "0".Equals(strAnsType))
                        {
                            foreach (Object em in subXE.ChildNodes)
                            {
                                XmlNode subTempXE = (XmlNode)em;
                                XmlElement ele = subTempXE as XmlElement;
                                if (ele != null)
                                {
                                    if (subTempXE.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        SubMarkRule.StdAnswer.StdAnswerText = subTempXE.InnerText;
                                    }
                                    else if (subTempXE.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        SubMarkRule.StdAnswer.StdAnswerValueDesc = subTempXE.InnerText;
                                    }
                                }
                            }
                        }
                        else if ("1".Equals(strAnsType))
                        {
                            List<string> aDC = new List<string>();
                            foreach (Object em in subXE.ChildNodes)
                            {
                                XmlNode subTempXE = (XmlNode)em;
                                XmlElement ele = subTempXE as XmlElement;
                                if (ele != null)
                                {
                                    if (subTempXE.Name.Equals("Value", StringComparison.OrdinalIgnoreCase))
                                    {
                                        aDC.Add(subTempXE.InnerText);
                                    }
                                    else if (subTempXE.Name.Equals("ValueDesc", StringComparison.OrdinalIgnoreCase))
                                    {
                                        SubMarkRule.StdAnswer.StdAnswerValueDesc = subTempXE.InnerText;
                                    }
                                }
                            }
                            SubMarkRule.StdAnswer.StdAnswerLst = aDC;
                        }
                    }
                }
            }
            return SubMarkRule;
        }

        /// <summary>
        /// Application opened for the current group; set by GetOperObjectByType and cleared by
        /// CloseApp, so it refers to the current group only.
        /// </summary>
        private Word._Application objAppWps = null;
        /// <summary>
        /// Quits the application without saving, then kills every WINWORD process in the finally,
        /// even if Quit throws. Does nothing when no application was opened, so a group that failed
        /// before opening triggers no kill. All exceptions are swallowed, so cleanup errors never
        /// reach Ping.
        /// </summary>
        private void CloseApp()
        {
            try
            {
                if (objAppWps != null)
                {
                    try
                    {
                        object missing = System.Type.Missing;
                        object saveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
                        objAppWps.Quit(ref saveChanges, ref missing, ref missing);
                        objAppWps = null;

                    }
                    finally
                    {
                        KillProcess("WINWORD");
                    }

                }
            }
            catch { }
        }
        /// <summary>
        /// Kills every running process with the given name, including ones not started by this
        /// class. The try surrounds the whole loop, so the first process that cannot be killed
        /// stops the rest from being tried.
        /// </summary>
        internal static void KillProcess(string processName)
        {
            System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcessesByName(processName);
            try
            {
                foreach (System.Diagnostics.Process myProcess in myProcesses)
                {
                    myProcess.Kill();
                    myProcess.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Starts a new application instance, opens the file with the group's password, activates
        /// it and returns the document. A wrong password or unreadable file makes Open throw;
        /// objAppWps is already set by then, so CloseApp can still quit the instance.
        /// </summary>
        private object GetOperObjectByType(string fileFullName, string passWord)
        {
            object filePathName = fileFullName;
            object passwordDocument = passWord;
            object nullobj = System.Reflection.Missing.Value;
            object falseobj = (object)false;
            object trueobj = (object)true;
            objAppWps = GetApplication_Word();
            // Passed by ref because the COM signature takes object references. Missing.Value tells
            // Word to use its default for every argument except the file name, the group's
            // password and the one false flag.
            Word.Document myDoc = objAppWps.Documents.Open(ref filePathName, ref nullobj, ref nullobj, ref nullobj, ref passwordDocument, ref nullobj, ref nullobj,
                                  ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref falseobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj);
            myDoc.Activate();
            return myDoc;
        }
        /// <summary>
        /// Creates an instance of whatever COM server is registered under the ProgID
        /// Word.Application; if none is registered, GetTypeFromProgID returns null and
        /// CreateInstance throws.
        /// </summary>
        private Word._Application GetApplication_Word()
        {
            Type wpsType = Type.GetTypeFromProgID("Word.Application");
            return Activator.CreateInstance(wpsType) as Word.Application;
        }
        /// <summary>
        /// Splits a GetScore message on "@#$" and appends six items to alMR: description, standard
        /// answer, student answer or the "Err" text, operator, comparison message, and the pass
        /// flag as "True" or "False"; the error form pads with two empty strings to keep the
        /// six-item stride ReplaceMessage steps through. Returns a readable summary for ShowErr;
        /// any other part count appends nothing and returns an empty string.
        /// </summary>
        internal static string AddPingMarkRule(string pingInfo, bool PingRtn, ArrayList alMR)
        {
            String sMarkRuleDesc = "";
            string[] pingArray = pingInfo.Split(new string[] { "@#$" }, StringSplitOptions.None);
            // The error form has three parts with the third starting "Err"; IndexOf > 0 also
            // requires the marker not to sit at the very start.
            if (pingArray.Length == 3 && pingInfo.IndexOf("@#$Err") > 0)
            {
                alMR.Add(pingArray[0]);
                alMR.Add(pingArray[1]);
                alMR.Add(pingArray[2]);
                alMR.Add("");
                alMR.Add("");
                alMR.Add(PingRtn.ToString());
                // Substring(3) drops the "Err" prefix from the error text.
                sMarkRuleDesc = "标准答案：[" + pingArray[0] + "] " + pingArray[1] + "\r\n                      错误信息：" + pingArray[2].Substring(3) + "\r\n";
            }
            else if (pingArray.Length == 5)
            {
                alMR.Add(pingArray[0]);
                alMR.Add(pingArray[1]);
                alMR.Add(pingArray[2]);
                alMR.Add(pingArray[3]);
                alMR.Add(pingArray[4]);
                alMR.Add(PingRtn.ToString());


                sMarkRuleDesc = "标准答案：[" + pingArray[0] + "] " + pingArray[1] + "\r\n                      考生答案：" + pingArray[2] + "\r\n                      对比操作符：" + pingArray[3] + "\r\n                      对比结果：" + pingArray[4] + "\r\n";
            }
            return sMarkRuleDesc;
        }
        /// <summary>
        /// At level 0 walks m_PingInfo: for each group it skips the two header items, prints each
        /// point that lost marks (every point with ShowAll), numbered from 1, and recurses into the
        /// point's rule list at level 1. A plain string in a group is printed as its failure
        /// message, and groups with nothing to print are left out.
        /// </summary>
        internal static string ReplaceMessage(ArrayList Msg, bool ShowAll, int intLevel = 0)
        {
            String strTemp = "";
            if (intLevel == 0)
            {
                for (int i = 0; i < Msg.Count; i++)
                {
                    ArrayList scorePointMsg = Msg[i] as ArrayList; //取出一个组解析
                    if (scorePointMsg != null)
                    {
                        string scorePointTemp = "";
                        // j starts past the file name and parse label, so the label j - 1 numbers
                        // the first point as 1.
                        for (int j = 2; j < scorePointMsg.Count; j++)
                        {
                            ArrayList wepParseMsg = scorePointMsg[j] as ArrayList; //取出WpsId下所有解析
                            if (wepParseMsg != null)
                            {
                                // Item 2 is the earned share and item 1 the maximum; a point is
                                // shown when it earned less than its maximum, or always with
                                // ShowAll.
                                if (Convert.ToSingle(wepParseMsg[2]) < Convert.ToSingle(wepParseMsg[1]) || ShowAll)
                                {
                                    scorePointTemp += string.Format("\t第 {0} 个评分点：(分值：{1}分)\r\n", j - 1, Math.Round(Convert.ToSingle(wepParseMsg[1]), 1));
                                    ArrayList Msginfos = wepParseMsg[4] as ArrayList;
                                    if (Msginfos != null)
                                    {
                                        scorePointTemp += string.Format("{0}", ReplaceMessage(Msginfos, ShowAll, 1));
                                    }
                                    scorePointTemp += string.Format("\t{0}{1}分\r\n\r\n", Convert.ToSingle(wepParseMsg[2]) < Convert.ToSingle(wepParseMsg[1]) ? "错误：" : "正确：", Math.Round(Convert.ToSingle(wepParseMsg[2]), 1));
                                }
                            }
                            else
                            {
                                // Prints index 2, where Ping stores a group's failure message;
                                // such a group has no point entries.
                                scorePointTemp += string.Format("\t{0}\r\n\r\n", scorePointMsg[2]);
                                continue;
                            }
                        }
                        if (!string.IsNullOrEmpty(scorePointTemp))
                        {
                            strTemp += string.Format("第 {0} 组，评分文件：{1}\r\n", (i + 1), scorePointMsg[0]) + scorePointTemp;
                        }
                    }
                }
            }
            else
            {
                // Incremented before use, so a rule list entered at level 1 is indented two tabs
                // and numbers its rules "规则1", "规则2"; a nested list one level deeper gets three
                // tabs and a leading zero, as "规则01". The tab string and the "000000" padding
                // allow intLevel up to 8 after this increment.
                intLevel++;
                // The "And|n" or "Or|n" header is printed only with ShowAll; otherwise it is just
                // skipped below.
                if (ShowAll && Msg.Count > 0)
                {
                    if (Msg[0].ToString().ToUpper().Contains("And|".ToUpper()))
                    {
                        strTemp += String.Format("{0}共 {1} 条规则，需满足全部规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                    if (Msg[0].ToString().ToUpper().Contains("Or|".ToUpper()))
                    {
                        strTemp += String.Format("{0}共 {1} 条规则，需满足其中一条规则\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[0].ToString().Split('|')[1]);
                    }
                }
                int RuleIndex = 1;
                for (int i = 0; i < Msg.Count; i++)
                {
                    if (i == 0 && (Msg[i].ToString().ToUpper().Contains("And|".ToUpper()) || Msg[i].ToString().ToUpper().Contains("Or|".ToUpper())))
                    {
                        continue;
                    }
                    ArrayList scorePointMsg = Msg[i] as ArrayList;
                    // A non-list item begins a six-item leaf record: description, standard answer,
                    // student answer or "Err" text, operator, comparison message, pass flag. Every
                    // branch below leaves i on the pass flag, so the loop's increment moves to the
                    // next record.
                    if (scorePointMsg == null)
                    {
                        // Without ShowAll a passing rule is skipped entirely: i += 5 lands on the
                        // flag, and RuleIndex is advanced here because continue bypasses the
                        // increment at the end of the loop.
                        if (!ShowAll && Convert.ToBoolean(Msg[i + 5]))
                        {
                            i = i + 5;
                            RuleIndex++;
                            continue;
                        }
                        strTemp += String.Format("{0}规则{1}：{2}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), ("000000").Substring(0, intLevel - 2) + RuleIndex, Msg[i]);
                        // Trace for a record starting at k: with ShowAll and no error, i steps to
                        // k+1 (standard), k+2 (student), k+3 (operator), k+4 (result); the error
                        // form jumps from k+2 to k+4; without ShowAll it jumps straight to k+4.
                        // The following i++ then reaches k+5, the flag.
                        if (ShowAll)
                        {
                            i++;
                            strTemp += string.Format("{0}    标准答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            i++;
                            if (!Msg[i].ToString().StartsWith("Err"))
                            {
                                strTemp += string.Format("{0}    考生答案：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                strTemp += string.Format("{0}    对比操作符：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                                i++;
                                strTemp += string.Format("{0}    对比结果：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i]);
                            }
                            else
                            {
                                strTemp += string.Format("{0}    错误信息：{1}\r\n", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), Msg[i].ToString().Substring(3));
                                i += 2;
                            }
                        }
                        else
                        {
                            i += 4;
                        }
                        i++;
                    }
                    else
                    {
                        // A nested list gets a numbered heading and its own block, rendered by
                        // recursion one level deeper.
                        strTemp += String.Format("{0}规则{1}：\r\n{2}", "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t".Substring(0, intLevel), ("000000").Substring(0, intLevel - 2) + RuleIndex, ReplaceMessage(scorePointMsg, ShowAll, intLevel));
                    }
                    RuleIndex++;
                }
            }
            return strTemp;
        }
        /// <summary>
        /// Nested data from the latest successful parse, or null before any; readers must follow
        /// the group, point and six-item record layout built by Ping and AddPingMarkRule.
        /// </summary>
        public ArrayList PingInfo
        {
            get
            {
                return m_PingInfo;
            }
        }
        /// <summary>
        /// Accumulates across Ping calls on the same instance.
        /// </summary>
        public string GradingMessage
        {
            get
            {
                return m_GradingMessage;
            }
        }
        /// <summary>
        /// Read by Ping when it builds the report, so it must be set before Ping to affect
        /// GradingMessage.
        /// </summary>
        public bool AllGM
        {
            set { m_AllGM = value; }
        }
    }
}
