/*
 * Grades an Outlook-style answer by reading one answer file from the examinee folder and returning
 * a KsAnswerOfString. GetKsAnswer checks the folder, the property key and the file in order, and
 * stops at the first failure with ErrInfo set. It then loads the file text through
 * OeUtils.ReadFileBase64Decode and hands it to one of two XML readers. ReadContactsFromXml serves
 * the contact check, and ReadMailboxFromAnswerXml serves the inbox and sent-mail checks. The XML
 * tag and attribute names they look for come from the fields at the end of the class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrabeRix.ParseParam;
using BrabeRix.Utils;
using System.Xml;
using System.Linq;

namespace BrabeRix.Com
{
    class BOParamOfOutlook : AbstractBOParamOfOutlook
    {
        /// <summary>
        /// Separator for MailContent in the SmtpReply check, so several required fragments fit in
        /// one value; for example "hello$###$world" requires both "hello" and "world".
        /// </summary>
        public const string ContentSpliter = "$###$";
        public override KsAnswerOfString GetKsAnswer(string scoringResourcePath)
        {
            KsAnswerOfString answer = new KsAnswerOfString();
            if (String.IsNullOrWhiteSpace(scoringResourcePath))
            {
                answer.ErrInfo = "[BOParamOfHttp]目标文件为空，程序返回。";
                return answer;
            }

            var examineePath = scoringResourcePath;
            if (!Directory.Exists(examineePath))
            {
                answer.ErrInfo = "考生文件夹不存在!";
                return answer;
            }
            var propType = BOOutlookEnum.NotSupport;
            try
            {
                // The parse ignores case, so "pop3subject" selects Pop3Subject. A null or unknown
                // key throws and is mapped to NotSupport by the catch below.
                propType = (BOOutlookEnum)Enum.Parse(typeof(BOOutlookEnum), PropKey, true);
            }
            catch (Exception)
            {
                propType = BOOutlookEnum.NotSupport;
            }
            if (propType==BOOutlookEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            var fileName = FileName;
            var targetFile = Path.Combine(examineePath, fileName);
            if (!File.Exists(targetFile))
            {
                answer.ErrInfo = "未找到作答文件。" + targetFile;
                return answer;
            }

            var answerXml = OeUtils.ReadFileBase64Decode(targetFile);
            if (propType == BOOutlookEnum.OEContacts)
            {
                var groupNameTemp = GroupName;
                // An empty GroupName, or any casing of DefaultGroup, is normalised to DefaultGroup
                // before the group lookup.
                if (string.IsNullOrEmpty(GroupName) || DefaultGroup.Equals(GroupName, StringComparison.OrdinalIgnoreCase))
                {
                    groupNameTemp = DefaultGroup;
                }
                var oeContacts = ReadContactsFromXml(answerXml, groupNameTemp);
                // Holds the searched name and email, not the matched contact's. If the group has
                // no contacts, the loop never runs and the "not found" description ends with an
                // empty string.
                string TargetContents = "";
                foreach (var oeContact in oeContacts)
                {
                    TargetContents = " Name:" + ContactName;
                    TargetContents += " Email:" + ContactEmail;
                    // Each criterion is a case-insensitive substring test, and an empty criterion
                    // matches anything. For example, ContactName "zhang" matches a contact named
                    // "Zhang San". The first contact passing both tests returns "true".
                    if ((!string.IsNullOrEmpty(ContactName) && !oeContact.Name.ToLower().Contains(ContactName.ToLower())) || (!string.IsNullOrEmpty(ContactEmail) && !oeContact.Email.ToLower().Contains(ContactEmail.ToLower())))
                    {
                        continue;
                    }
                    answer.KsAnswerTxt = "true";
                    answer.KsAnswerDescription = "找到指定的联系人:" + TargetContents;
                    return answer;
                }
                answer.KsAnswerTxt = "false";
                answer.KsAnswerDescription = "未找到指定的联系人:" + TargetContents;
                return answer;
            }

            var kaStr = new List<string>();
            var mailboxs = new List<OutlookMail>();

            // Pop3 properties read received mail and Smtp properties read sent mail. Any other
            // enum value leaves the list empty and falls into the empty-answer error below.
            if (propType == BOOutlookEnum.Pop3From || propType == BOOutlookEnum.Pop3To ||
                propType == BOOutlookEnum.Pop3Subject || propType == BOOutlookEnum.Pop3Content ||
                propType == BOOutlookEnum.Pop3Attach)
            {
                mailboxs = ReadMailboxFromAnswerXml(answerXml, NODE_INBOXS);
            }
            else if (propType == BOOutlookEnum.SmtpFrom || propType == BOOutlookEnum.SmtpTo ||
                propType == BOOutlookEnum.SmtpSubject || propType == BOOutlookEnum.SmtpContent ||
                propType == BOOutlookEnum.SmtpAttach || propType == BOOutlookEnum.SmtpReply)
            {
                mailboxs = ReadMailboxFromAnswerXml(answerXml, NODE_OUTBOXS);
            }
            // This also triggers when the inbox is skipped because the root Receive attribute is
            // not "1".
            if (mailboxs == null || mailboxs.Count == 0)
            {
                answer.ErrInfo = "考生作答为空!";
                return answer;
            }

            if (propType == BOOutlookEnum.Pop3From || propType == BOOutlookEnum.SmtpFrom)
            {
                // Collects one field per mail, in document order, for the join at the end.
                kaStr = mailboxs.Select(p => p.From).ToList();
            }
            else if (propType == BOOutlookEnum.Pop3To || propType == BOOutlookEnum.SmtpTo)
            {
                kaStr = mailboxs.Select(p => p.To).ToList();
            }
            else if (propType == BOOutlookEnum.Pop3Subject || propType == BOOutlookEnum.SmtpSubject)
            {
                kaStr = mailboxs.Select(p => p.Subject).ToList();
            }
            else if (propType == BOOutlookEnum.Pop3Content || propType == BOOutlookEnum.SmtpContent)
            {
                kaStr = mailboxs.Select(p => p.Content).ToList();
            }
            else if (propType == BOOutlookEnum.Pop3Attach || propType == BOOutlookEnum.SmtpAttach)
            {
                kaStr = mailboxs.Select(p => p.Attach).ToList();
                
            }
            else if (propType == BOOutlookEnum.SmtpReply)
            {
                // Unlike the other properties, SmtpReply returns "true" only if some single sent
                // mail satisfies every non-empty criterion at once.
                var TargetContents = "";
                foreach (var mail in mailboxs)
                {
                    TargetContents = "from:" + mail.From;
                    TargetContents += "To:" + mail.To;
                    TargetContents += "Cc" + mail.Cc;
                    TargetContents += "Subject:" + mail.Subject;
                    TargetContents += "Attach:" + mail.Attach;
                    TargetContents += "Content:" + mail.Content;
                    // Mail fields come from GetAttribute, which yields an empty string for a
                    // missing attribute. Because of that, ToLower here does not meet null.
                    if ((!string.IsNullOrEmpty(From) && !mail.From.ToLower().Contains(From.ToLower()))
                        || (!string.IsNullOrEmpty(To) && !mail.To.ToLower().Contains(To.ToLower()))
                        || (!string.IsNullOrEmpty(Cc) && !mail.Cc.ToLower().Contains(Cc.ToLower()))
                        || (!string.IsNullOrEmpty(Subject) && !mail.Subject.ToLower().Contains(Subject.ToLower()))
                        || (!string.IsNullOrEmpty(Attach) && !mail.Attach.ToLower().Contains(Attach.ToLower())))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(MailContent))
                    {
                        // RemoveEmptyEntries drops blanks, so "a$###$$###$b" requires only "a" and
                        // "b". Each fragment must appear somewhere in the newline-stripped
                        // content, in any order.
                        var contentMutiple = MailContent.Split(new []{ContentSpliter},StringSplitOptions.RemoveEmptyEntries);
                        bool isContain = true;
                        foreach (var s in contentMutiple)
                        {
                            if (!mail.Content.ToLower().Contains(s.ToLower()))
                            {
                                isContain = false;
                                break;
                            }
                        }
                        if(!isContain) continue;
                    }
                    answer.KsAnswerTxt = "true";
                    // On success the description lists the matched mail's own fields.
                    answer.KsAnswerDescription = TargetContents;
                    return answer;
                }
                answer.KsAnswerTxt = "false";
                answer.KsAnswerDescription = "未找到符合条件邮件";
                return answer;
            }
            // Joins the collected field values with ";". For example, subjects "A", "" and "B"
            // give "A;;B", because mails lacking the attribute contribute empty entries.
            answer.KsAnswerTxt = String.Join(";", kaStr);
            return answer;
        }

       


        /// <summary>
        /// Builds one OutlookMail per Mail element under every element named nodeName. LoadXml
        /// throws on malformed text, and that exception is not caught here or in GetKsAnswer.
        /// </summary>
        private List<OutlookMail> ReadMailboxFromAnswerXml(string answerXml, string nodeName)
        {
            var xmlDoc = new XmlDocument();
            // A null resolver stops the document from loading external resources referenced by the
            // XML.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(answerXml);
            XmlElement root = xmlDoc.DocumentElement;
            var list = new List<OutlookMail>();
            // Received mail counts only when the root element's Receive attribute is exactly "1";
            // otherwise an empty list is returned.
            if (nodeName.Equals(NODE_INBOXS))
            {
                var receiveAttr = root.GetAttribute(ATTR_Receive);
                if(!"1".Equals(receiveAttr))return list;
            }
            // GetElementsByTagName matches descendants at any depth, with a case-sensitive name.
            // Mail children are then matched ignoring case.
            var nodeList = root.GetElementsByTagName(nodeName);
            foreach (var xmlNode in nodeList)
            {
                var xmlElement = xmlNode as XmlElement;
                if(xmlElement==null) continue;
                foreach (var childNode in xmlElement.ChildNodes)
                {
                    var mailEle = childNode as XmlElement;
                    if(mailEle==null ||!mailEle.Name.Equals(NODE_MAIL,StringComparison.OrdinalIgnoreCase)) continue;
                    OutlookMail mail = new OutlookMail();
                    mail.From = mailEle.GetAttribute(ATTR_FROM);
                    mail.To = mailEle.GetAttribute(ATTR_TO);
                    mail.Cc = mailEle.GetAttribute(ATTR_CC);
                    mail.Subject = mailEle.GetAttribute(ATTR_SUBJECT);
                    mail.Attach = mailEle.GetAttribute(ATTR_ATTACH);
                    mail.Content = "";
                    // InnerText joins the text of all descendants. Line breaks are removed rather
                    // than replaced with spaces, so "ab\r\ncd" becomes "abcd", and a search
                    // fragment must be written without the break.
                    string content = mailEle.InnerText;
                    if (!string.IsNullOrEmpty(content))
                    {
                        mail.Content = content.Replace("\r\n", "").Replace("\n", "");
                    }
                    list.Add(mail);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the Contact elements inside every child element of a Contacts element whose Name
        /// attribute equals groupName, ignoring case. The group elements themselves may have any
        /// tag name.
        /// </summary>
        private List<OEContact> ReadContactsFromXml(string answerXml, string groupName)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(answerXml);
            XmlElement root = xmlDoc.DocumentElement;
            var list = new List<OEContact>();
            var nodeList = root.GetElementsByTagName(Contacts);
            foreach (var xmlNode in nodeList)
            {
                var xmlElement = xmlNode as XmlElement;
                if(xmlElement==null) continue;
                // Enumerating an XmlElement walks its child nodes, so this visits the groups
                // directly below Contacts.
                foreach (var childNode in xmlElement)
                {
                    var groupEle = childNode as XmlElement;
                    if(groupEle==null) continue;

                    var grouNameAttr = groupEle.GetAttribute(Name);
                    // With several matching groups, their contacts are appended together in
                    // document order.
                    if(!groupName.Equals(grouNameAttr,StringComparison.OrdinalIgnoreCase))continue;
                    foreach (var contactNode in groupEle.ChildNodes)
                    {
                        var contactEle = contactNode as XmlElement;
                        if(contactEle==null ||!contactEle.Name.Equals(Contact,StringComparison.OrdinalIgnoreCase)) continue;
                        OEContact contact = new OEContact();
                        contact.Sid = contactEle.GetAttribute("SID");
                        contact.Email = contactEle.GetAttribute("Email");
                        contact.Name = contactEle.GetAttribute(Name);
                        contact.Fax = contactEle.GetAttribute("Fax");
                        contact.Mobile = contactEle.GetAttribute("Mobile");
                        contact.Phone = contactEle.GetAttribute("Phone");
                        contact.Company = contactEle.GetAttribute("Company");
                        contact.Postcode = contactEle.GetAttribute("Postcode");
                        list.Add(contact);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// These names are matched against the answer XML. Changing them changes which tags and
        /// attributes are read, and GetElementsByTagName compares them case-sensitively.
        /// </summary>
        private string NODE_INBOXS = "Inboxs";
        private string NODE_OUTBOXS = "Sendboxs";
        private string NODE_MAIL = "Mail";
        private string ATTR_FROM = "From";
        private string ATTR_TO = "To";
        private string ATTR_CC = "Cc";
        private string ATTR_SUBJECT = "Subject";
        private string ATTR_ATTACH = "Attach";
        private string ATTR_Receive = "Receive";
        /// <summary>
        /// Group used when no usable GroupName is given; it is also compared against GroupName
        /// ignoring case.
        /// </summary>
        private const string DefaultGroup = "DefaultGroup";
        private const string Contacts = "Contacts";
        private const string Contact = "Contact";
        /// <summary>
        /// Serves both as the group-name attribute and as the contact-name attribute.
        /// </summary>
        private const string Name = "Name";
    }
}
