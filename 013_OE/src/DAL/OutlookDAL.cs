/*
 * Keeps a mail and address-book store in one XML document in the file at
 * Common.InitInfo.OEDataPath, read through ReadXml and written back through
 * Common.CommonHelper.SaveFileBase64Encode. Under the root element sit mailbox elements holding
 * Mail elements keyed by a SID attribute, a Contacts element holding Group elements named by a
 * Name attribute with Contact children, and a Receive attribute on the root. Each public method
 * loads a fresh copy of the whole document, changes it in memory and saves the whole text again,
 * so the file is the only shared state and nothing is cached between calls. Methods that call
 * other methods of this class, such as AddContact and SetOutlookStateReceive, rely on those inner
 * calls having saved before the outer method reads the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using OE.Model;

namespace OE.DAL
{
    /// <summary>
    /// Holds no fields of its own; every read and write goes through the data file, so separate
    /// calls see each other's changes only after a save.
    /// </summary>
    public class OutlookDAL
    {
        /// <summary>
        /// 实例化对象
        /// </summary>
        public static readonly OutlookDAL Instance = new OutlookDAL();

        /// <summary>
        /// 往Xml中插入一封邮件
        /// </summary>
        /// <param name="email">邮件对象</param>
        /// <returns>成功true，失败false</returns>
        public bool AddEamil(string boxName,Email email)
        {
            // Builds a Mail element for the given mailbox and puts it ahead of the box's first
            // Mail child; XmlNode.InsertBefore appends at the end when that child is null, so an
            // empty box still gets the mail. The SID is a fresh GUID string and the body goes in
            // as element text, which XmlDocument escapes on output. Returns true on the only path
            // that finishes.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode boxNode = root.SelectSingleNode(boxName);
            XmlNode mailNode = boxNode.SelectSingleNode("Mail");

            XmlElement element = xmlDoc.CreateElement("Mail");
            element.SetAttribute("SID", Common.InitInfo.GetGUID());
            element.SetAttribute("From", email.From);
            element.SetAttribute("To", email.To);
            element.SetAttribute("Cc", email.Cc);
            element.SetAttribute("Subject", email.Subject);
            element.SetAttribute("Attach", email.Attach);
            element.SetAttribute("Flag",email.Flag);
            // ReadState is written as the enum's integer so GetMail and GetMailList can map "0" to
            // UnRead and any other value to Readed.
            element.SetAttribute("ReadState", ((int)email.ReadState).ToString());
            element.SetAttribute("Time", Common.InitInfo.GetTimeString(email.Time));
            element.InnerText = email.Content;
            boxNode.InsertBefore(element, mailNode);
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 添加联系人
        /// </summary>
        /// <param name="group">组名</param>
        /// <param name="contact">联系人对象</param>
        /// <returns>成功true，失败false</returns>
        public bool AddContact(string group,Contact contact)
        {
            // Clears any stored contact with the same address (compared without case) and any with
            // the same SID before inserting, so saving a contact replaces its old entry even when
            // it changes group. Each of these two calls reads and saves the file on its own, which
            // is why the document is only read after them: reading first and saving later would
            // write the old entries back over the removals.
            DeleteContact(contact.Email);
            DeleteContactBySID(contact.SID);
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);

            XmlNode contactsNode = root.SelectSingleNode("Contacts");
            // The group is found by exact match on its Name attribute, and the new Contact goes
            // before the group's first Contact child, or at the end when the group has none.
            XmlNode groupNode = contactsNode.SelectSingleNode("Group[@Name='" + group + "']");
            XmlNode contactNode = groupNode.SelectSingleNode("Contact");
            XmlElement element = xmlDoc.CreateElement("Contact");
            element.SetAttribute("SID", contact.SID);
            element.SetAttribute("Email", contact.Email);
            element.SetAttribute("Name", contact.Name);
            element.SetAttribute("Fax", contact.Fax);
            element.SetAttribute("Mobile", contact.Mobile);
            element.SetAttribute("Phone", contact.Phone);
            element.SetAttribute("Company", contact.Company);
            element.SetAttribute("Postcode", contact.Postcode);
            groupNode.InsertBefore(element,contactNode);
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 添加联系人组
        /// </summary>
        /// <param name="group">组名</param>
        /// <returns>成功true，失败false</returns>
        public bool AddContactGroup(string group)
        {
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode contactsNode = root.SelectSingleNode("Contacts");
            // The first Group child is the anchor; InsertAfter places the new group right after
            // it, and when Contacts has no Group yet the null anchor puts it first.
            XmlNode groupNode = contactsNode.SelectSingleNode("Group");
            XmlElement element = xmlDoc.CreateElement("Group");
            element.SetAttribute("Name",group);
            // The duplicate check ignores case, so adding "Work" when "work" exists inserts
            // nothing; GetGroupList reads the file separately and leaves the default group out of
            // its list. The file is saved and true returned whether or not a group was added.
            if(!GetGroupList().Contains(group,StringComparer.OrdinalIgnoreCase))
            {
                contactsNode.InsertAfter(element, groupNode);
            }
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 更改联系人组名
        /// </summary>
        /// <param name="srcGroupName">原始联系人姓名</param>
        /// <param name="newGroupName">新联系人组姓名</param>
        /// <returns>成功true，失败false</returns>
        public bool ModifyContactGroupName(string srcGroupName,string newGroupName)
        {
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);

            XmlNode contactsNode = root.SelectSingleNode("Contacts");
            // Finds the group by exact name; when none matches, the cast gives null, the document
            // is saved unchanged and the method still returns true. Contacts stay under the
            // renamed element, so they follow the new name.
            XmlNode groupNode = contactsNode.SelectSingleNode("Group[@Name='" + srcGroupName + "']");
            XmlElement element = groupNode as XmlElement;
            if (element != null)
            {
                element.SetAttribute("Name", newGroupName);
            }
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 添加联系人
        /// </summary>
        /// <param name="xmlElement">联系人节点对象</param>
        /// <returns>成功true，失败false</returns>
        public bool AddContact(XmlElement xmlElement)
        {
            // Copies a contact element into this document with ImportNode(deep: true), which is
            // needed because XmlDocument will not insert a node owned by a different document. The
            // copy goes directly under Contacts, ahead of its first Contact child, not into a
            // Group.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode contactsNode = root.SelectSingleNode("Contacts");
            XmlNode contactNode = contactsNode.SelectSingleNode("Contact");
            contactsNode.InsertBefore(xmlDoc.ImportNode(xmlElement, true), contactNode);
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 往Xml中插入一封邮件
        /// </summary>
        /// <param name="xmlElement">邮件XML节点</param>
        /// <returns>成功true，失败false</returns>
        public bool AddEamil(string boxName, XmlElement xmlElement)
        {
            // Same placement as the Email overload, but takes a ready-made Mail element and
            // imports a deep copy of it, so its attributes and text keep their values, SID
            // included.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode boxNode = root.SelectSingleNode(boxName);
            XmlNode mailNode = boxNode.SelectSingleNode("Mail");
            boxNode.InsertBefore(xmlDoc.ImportNode(xmlElement, true), mailNode);
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 根据选择的邮件的SID删除Boxs Mail下所有对应的邮件
        /// </summary>
        /// <param name="sid">选择的邮件</param>
        /// <returns>成功true，失败false</returns>
        public bool DeleteboxsEamil(string sid)
        {
            // Works on the mailbox named by Common.InitInfo.DeleteboxsName, compares each child's
            // SID attribute with sid exactly and takes matches out of that box before saving.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNodeList xnl = root.SelectSingleNode(Common.InitInfo.DeleteboxsName).ChildNodes;
            foreach(XmlNode xn in xnl)
            {
                // The hard cast expects every child of the box to be an element; ReadXml drops
                // comments, so they never reach this list.
                XmlElement xe = (XmlElement)xn;
                if(xe.GetAttribute("SID")==sid)
                {
                    xn.ParentNode.RemoveChild(xn);
                }
            }
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 清空Boxs 的 Deleteboxs下的所有邮件
        /// </summary>
        /// <returns>成功true，失败false</returns>
        public bool ClearDeleteboxsEamil()
        {
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode deleteboxsNode = root.SelectSingleNode(Common.InitInfo.DeleteboxsName);
            // XmlNode.RemoveAll on an element drops every child and also its attributes, leaving
            // the empty box element in place.
            deleteboxsNode.RemoveAll();
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 邮件要从什么邮箱到什么邮箱、邮件SID
        /// </summary>
        /// <param name="fromBoxs">从哪个邮箱</param>
        /// <param name="toBoxs">到哪个邮箱</param>
        /// <param name="sid">邮件SID</param>
        /// <returns>成功true，失败false</returns>
        public bool MoveEmail(string fromBoxs, string toBoxs, string sid)
        {
            // Searches the source box for the first child whose SID equals sid. Inserting that
            // same node into the target box detaches it from the source, because
            // XmlNode.InsertBefore removes a node from its current parent first, so no separate
            // delete is needed. When no mail matches, nothing is saved and false is returned; a
            // source name that matches no element leaves SelectSingleNode with null, so ChildNodes
            // throws.
            XmlElement xmlEmail = null;
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNodeList xnlFrom = root.SelectSingleNode(fromBoxs).ChildNodes;
            foreach (XmlNode xn in xnlFrom)
            {
                XmlElement xe = (XmlElement)xn;
                if(xe.GetAttribute("SID")==sid)
                {
                    xmlEmail = xe;
                    // Stopping at the first match means at most one mail is moved even if SIDs
                    // repeat.
                    break;
                }
            }
            if(xmlEmail!=null)
            {
                XmlNode to=root.SelectSingleNode(toBoxs);
                XmlNode toMail=to.SelectSingleNode("Mail");
                // The mail goes ahead of the target box's first Mail child, or to the end when the
                // box has none.
                to.InsertBefore(xmlEmail, toMail);
                Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 把联系人从一个组移动到另一组
        /// </summary>
        /// <param name="fromGroup">从某组</param>
        /// <param name="toGroup">到某组</param>
        /// <param name="email">联系人Email地址</param>
        /// <returns>成功true，失败false</returns>
        public bool MoveContactGroup(string fromGroup,string toGroup,string email)
        {
            XmlElement xmlEmail = null;
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode contactsNode = root.SelectSingleNode("Contacts");
            XmlNode fromGroupNode = contactsNode.SelectSingleNode("Group[@Name='" + fromGroup + "']");
            XmlNode toGroupNode = contactsNode.SelectSingleNode("Group[@Name='" + toGroup + "']");
            if (fromGroupNode != null && toGroupNode!= null)
            {
                foreach (XmlNode xn in fromGroupNode.ChildNodes)
                {
                    XmlElement xe = (XmlElement)xn;
                    if (xe.GetAttribute("Email").ToUpper() == email.ToUpper())
                    {
                        xmlEmail = xe;
                        break;
                    }
                }
                if (xmlEmail != null)
                {
                    XmlNode contact = toGroupNode.SelectSingleNode("Contact");
                    toGroupNode.InsertBefore(xmlEmail, contact);
                    Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 把联系人组删除，联系人变到固定工作组
        /// </summary>
        /// <param name="fromGroup">从某组</param>
        /// <returns>成功true，失败false</returns>
        public bool DeleteContactGroup(string fromGroup, string toGroup = "")
        {
            // An empty target name stands for Common.InitInfo.DefaultGroup, so a deleted group's
            // contacts go to the default group unless another is given.
            if (toGroup == "")
            {
                toGroup = Common.InitInfo.DefaultGroup;
            }
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode contactsNode = root.SelectSingleNode("Contacts");
            XmlNode fromGroupNode = contactsNode.SelectSingleNode("Group[@Name='" + fromGroup + "']");
            XmlNode toGroupNode = contactsNode.SelectSingleNode("Group[@Name='" + toGroup + "']");
            // Refuses when either group is missing or both names find the same element, returning
            // false without saving; otherwise the group is emptied into the target and then
            // removed.
            if (fromGroupNode != null && toGroupNode!= null && fromGroupNode != toGroupNode)
            {
                //把某联系人组下的联系人先都移动到Common组
                while (fromGroupNode.ChildNodes.Count > 0)
                {
                    // ChildNodes is live: inserting the first child into the target removes it
                    // from the source, so the count drops by one each pass and index 0 is always
                    // the next contact. The anchor is looked up again each pass, so each moved
                    // contact lands in front of the one moved before it; with source c1, c2, c3
                    // and target d1 the target ends as c3, c2, c1, d1.
                    XmlElement xe = (XmlElement)fromGroupNode.ChildNodes[0];
                    XmlNode toGroupContactNode = toGroupNode.SelectSingleNode("Contact");
                    toGroupNode.InsertBefore(xe, toGroupContactNode);
                }
                //然后删除联系人组节点
                fromGroupNode.ParentNode.RemoveChild(fromGroupNode);
                Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 从Xml中根据Email删除联系人
        /// </summary>
        /// <param name="contactEmail">联系人Email地址</param>
        /// <returns>成功true，失败false</returns>
        public bool DeleteContact(string contactEmail)
        {
            // Walks every group under Contacts and compares each contact's Email attribute with
            // contactEmail in upper case, so the match ignores case; matches are taken out of
            // their group and the file is saved. It returns true whether or not anything matched,
            // and AddContact uses it to drop an earlier entry for the same address.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode contactsNode = root.SelectSingleNode("Contacts");
            XmlNodeList xnlContactsNode = contactsNode.ChildNodes;
            foreach (XmlNode xnContacts in xnlContactsNode)
            {
                foreach (XmlNode xn in xnContacts)
                {
                    XmlElement xe = xn as XmlElement;
                    if (xe.GetAttribute("Email").ToUpper() == contactEmail.ToUpper())
                    {
                        xe.ParentNode.RemoveChild(xe);
                    }
                }
            }
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 从Xml中根据SID删除联系人
        /// </summary>
        /// <param name="sid">联系人SID</param>
        /// <returns>成功true，失败false</returns>
        public bool DeleteContactBySID(string sid)
        {
            // Same walk as DeleteContact, but matches the SID attribute exactly, case included;
            // AddContact calls it after DeleteContact to remove an entry with the same SID under a
            // different address.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode contactsNode = root.SelectSingleNode("Contacts");
            XmlNodeList xnlContactsNode = contactsNode.ChildNodes;
            foreach (XmlNode xnContacts in xnlContactsNode)
            {
                foreach (XmlNode xn in xnContacts)
                {
                    XmlElement xe = xn as XmlElement;
                    if (xe.GetAttribute("SID") == sid)
                    {
                        xe.ParentNode.RemoveChild(xe);
                    }
                }
            }
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        #region Private

        /// <summary>
        /// 按SID和邮箱节点根据SID获取XMl
        /// </summary>
        /// <param name="boxs">邮箱节点</param>
        /// <param name="sid">邮件SID</param>
        /// <returns>成功返回XmlElement，失败null</returns>
        private XmlElement GetXmlMail(string boxs, string sid)
        {
            // Returns the first child of the named box with a matching SID, taken from a freshly
            // loaded document that nothing else holds, so changes made to the returned element are
            // never written to the file. Returns null when no SID matches.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNodeList xnl = root.SelectSingleNode(boxs).ChildNodes;
            foreach (XmlNode xn in xnl)
            {
                XmlElement xe = (XmlElement)xn;
                if (xe.GetAttribute("SID") == sid)
                {
                    return xe;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据邮箱Mail节点获取Mail列表
        /// </summary>
        /// <param name="boxs">邮箱节点</param>
        /// <returns>成功返回XmlNodeList，节点不存在时抛出异常</returns>
        private XmlNodeList GetXmlMailList(string boxs)
        {
            // Unlike GetXmlMail, checks that the box exists and throws with the box name in the
            // message when it does not. The list belongs to a document no other code holds, so
            // changes to its nodes are not saved.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode boxNode = root.SelectSingleNode(boxs);
            if (boxNode == null)
            {
                throw new Exception(boxs + "节点不存在！");
            }
            return boxNode.ChildNodes;
        }

        /// <summary>
        /// 获取xml文件中联系人组节点，
        /// </summary>
        /// <returns>成功XmlNodeList，节点不存在时抛出异常</returns>
        private XmlNodeList GetXmlContactsList()
        {
            // Throws when the Contacts element is missing. Besides Group elements, the list also
            // holds any Contact placed directly under Contacts by the XmlElement overload of
            // AddContact.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNode contactsNode = root.SelectSingleNode("Contacts");
            if (contactsNode == null)
            {
                throw new Exception("Contacts节点不存在！");
            }

            return contactsNode.ChildNodes;
        }

        #endregion

        /// <summary>
        /// 按照邮箱和SID获取一封邮件
        /// </summary>
        /// <param name="boxs">邮箱</param>
        /// <param name="sid">邮件SID</param>
        /// <returns>成功是Email实体，失败是null</returns>
        public Email GetMail(string boxs, string sid)
        {
            // Maps the stored attributes onto an Email; ReadState "0" becomes UnRead and any other
            // value, missing included, becomes Readed.
            XmlElement element = GetXmlMail(boxs, sid);
            if (element != null)
            {
                Email email = new Email()
                {
                    SID = element.GetAttribute("SID"),
                    From = element.GetAttribute("From"),
                    To = element.GetAttribute("To"),
                    Cc = element.GetAttribute("Cc"),
                    Subject = element.GetAttribute("Subject"),
                    Attach = element.GetAttribute("Attach"),
                    Flag=element.GetAttribute("Flag"),
                    ReadState = element.GetAttribute("ReadState") == "0" ? EmailReadState.UnRead : EmailReadState.Readed,
                    Content = element.InnerText.Replace("\n", "\r\n"),
                    Time = DateTime.Parse(element.GetAttribute("Time")),
                };
                return email;
            }
            return null;
        }

        /// <summary>
        /// 按照邮箱类型获取邮件列表
        /// </summary>
        /// <param name="boxs">邮箱</param>
        /// <returns>成功Email泛型列表，邮箱不存在时抛出异常</returns>
        public List<Email> GetMailList(string boxs)
        {
            // Builds one Email per element child of the box, in document order; since the add and
            // move methods insert before the first Mail, later additions come ahead of earlier
            // ones. An unknown box name throws from GetXmlMailList rather than giving an empty
            // list.
            List<Email> mailList=new List<Email>();
            XmlNodeList xnl = GetXmlMailList(boxs);
            foreach (XmlNode xn in xnl)
            {
                XmlElement element = xn as XmlElement;
                if (element != null)
                {
                    Email email = new Email()
                    {
                        SID = element.GetAttribute("SID"),
                        From = element.GetAttribute("From"),
                        To = element.GetAttribute("To"),
                        Cc = element.GetAttribute("Cc"),
                        Subject = element.GetAttribute("Subject"),
                        Attach = element.GetAttribute("Attach"),
                        Flag=element.GetAttribute("Flag"),
                        ReadState = element.GetAttribute("ReadState") == "0" ? EmailReadState.UnRead : EmailReadState.Readed,
                        Time=string.IsNullOrEmpty(element.GetAttribute("Time"))?DateTime.Now:DateTime.Parse(element.GetAttribute("Time")),
                        Content = element.InnerText.Replace("\n", "\r\n"),
                    };
                    mailList.Add(email);
                }
            }
            return mailList;
        }

        /// <summary>
        /// 获取联系人组列表
        /// </summary>
        /// <returns>成功返回List《string》</returns>
        public List<string> GetGroupList()
        {
            // Lists group names, leaving out the default group by comparing in upper case, so a
            // group whose name differs from Common.InitInfo.DefaultGroup only in case is left out
            // too. AddContactGroup relies on this list for its duplicate check.
            List<string> contactsGroup = new List<string>();
            XmlNodeList xnl = GetXmlContactsList();
            foreach (XmlNode xn in xnl)
            {
                XmlElement element = xn as XmlElement;
                if (element.GetAttribute("Name").ToUpper() != Common.InitInfo.DefaultGroup.ToUpper())
                {
                    contactsGroup.Add(element.GetAttribute("Name"));
                }
            }
            return contactsGroup;
        }

        /// <summary>
        /// 获取联系人和联系人组列表
        /// </summary>
        /// <returns>成功返回List《Contact》</returns>
        public List<Contact> GetContactAndGroupList()
        {
            // Produces one flat list: each non-default group adds a header Contact with ImageIndex
            // 0 and only a Name, followed by its contacts with ImageIndex 1 and GroupName set.
            // Contacts of the default group are listed without a header, and the default-group
            // comparison here is exact, case included.
            List<Contact> contactsGroup = new List<Contact>();
            XmlNodeList xnl = GetXmlContactsList();
            foreach (XmlNode xnGroup in xnl)
            {
                XmlElement elementGroup = xnGroup as XmlElement;
                if (elementGroup.GetAttribute("Name") != Common.InitInfo.DefaultGroup)
                {
                    Contact group = new Contact()
                    {
                        ImageIndex = 0,
                        Name = elementGroup.GetAttribute("Name"),
                    };
                    contactsGroup.Add(group);
                }
                //读取联系人数据
                foreach (XmlNode xn in xnGroup)
                {
                    XmlElement element = xn as XmlElement;
                    if (element != null)
                    {
                        Contact contact = new Contact()
                        {
                            ImageIndex = 1,
                            Name = element.GetAttribute("Name"),
                            SID = element.GetAttribute("SID"),
                            Mobile = element.GetAttribute("Mobile"),
                            Fax = element.GetAttribute("Fax"),
                            Phone = element.GetAttribute("Phone"),
                            Postcode = element.GetAttribute("Postcode"),
                            Email = element.GetAttribute("Email"),
                            Company = element.GetAttribute("Company"),
                            GroupName = elementGroup.GetAttribute("Name"),
                        };
                        contactsGroup.Add(contact);
                    }
                }
            }
            return contactsGroup;
        }

        /// <summary>
        /// 获取联系人列表
        /// </summary>
        /// <returns>成功返回List《Contact》</returns>
        public List<Contact> GetContact()
        {
            // Returns the contacts of every group, default group included, with no header entries;
            // each carries the Name of the element it sits under as GroupName.
            List<Contact> contactsGroup = new List<Contact>();
            XmlNodeList xnl = GetXmlContactsList();
            foreach (XmlNode xnGroup in xnl)
            {
                //读取联系人数据
                XmlElement elementGroup = xnGroup as XmlElement;
                foreach (XmlNode xn in xnGroup)
                {
                    XmlElement element = xn as XmlElement;
                    if (element != null)
                    {
                        Contact contact = new Contact()
                        {
                            ImageIndex = 1,
                            SID = element.GetAttribute("SID"),
                            Name = element.GetAttribute("Name"),
                            Mobile = element.GetAttribute("Mobile"),
                            Fax = element.GetAttribute("Fax"),
                            Phone = element.GetAttribute("Phone"),
                            Postcode = element.GetAttribute("Postcode"),
                            Email = element.GetAttribute("Email"),
                            Company = element.GetAttribute("Company"),
                            GroupName = elementGroup.GetAttribute("Name"),
                        };
                        contactsGroup.Add(contact);
                    }
                }
            }
            return contactsGroup;
        }

        /// <summary>
        /// 获取联系人组列表
        /// </summary>
        /// <returns>成功返回List《string》</returns>
        public List<string> GetContactGroup()
        {
            // Like GetGroupList, but skips non-element children and leaves out the default group
            // only on an exact, case-sensitive match.
            List<string> contactsGroup = new List<string>();
            XmlNodeList xnl = GetXmlContactsList();
            foreach (XmlNode xnGroup in xnl)
            {
                XmlElement elementGroup = xnGroup as XmlElement;
                if (elementGroup != null && elementGroup.GetAttribute("Name") != Common.InitInfo.DefaultGroup)
                {
                    contactsGroup.Add(elementGroup.GetAttribute("Name"));
                }
            }
            return contactsGroup;
        }

        /// <summary>
        /// Outlook文件状态，1表示有邮件收取，0表示没有
        /// </summary>
        public OutlookState GetOutlookState()
        {
            // Reads the root's Receive attribute as an integer and casts it to OutlookState; a
            // missing or non-numeric attribute makes int.Parse throw.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlElement element= root as XmlElement;
            if (root == null)
            {
                throw new Exception("Outlook文件状态读取失败！");
            }
            return (OutlookState)int.Parse(element.GetAttribute("Receive"));
        }

        /// <summary>
        /// Outlook文件状态，1表示有邮件收取，0表示没有
        /// </summary>
        public bool SetOutlookStateReceive()
        {
            // SetEmailReceiveTime reads and saves the file by itself; the document is loaded after
            // it, so the stamped times are part of what this method saves again.
            SetEmailReceiveTime();
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlElement element = root as XmlElement;
            if (root == null)
            {
                throw new Exception("Outlook文件根节点读取失败！");
            }
            // Receive is stored as the integer value of OutlookState.Action, which GetOutlookState
            // reads back.
            element.SetAttribute("Receive", ((int)OutlookState.Action).ToString());
            Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            return true;
        }

        /// <summary>
        /// 设置邮件读取状态
        /// </summary>
        /// <param name="boxs">邮箱</param>
        /// <param name="sid">邮件唯一标志</param>
        /// <param name="emailReadState">状态</param>
        /// <returns>成功true，失败false</returns>
        public bool SetEmailReadState(string boxs,string sid, EmailReadState emailReadState)
        {
            // Finds mail in the box by exact SID, stores the state as its integer value and, when
            // the mail has no Time yet, stamps the current time. The file is saved for each match,
            // and true is returned even when no mail matched.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            XmlNodeList xnl = root.SelectSingleNode(boxs).ChildNodes;
            foreach (XmlNode xn in xnl)
            {
                XmlElement xe = (XmlElement)xn;
                if (xe.GetAttribute("SID") == sid)
                {
                    int i = (int)emailReadState;
                    xe.SetAttribute("ReadState", i.ToString());
                    if (string.IsNullOrEmpty(xe.GetAttribute("Time")))
                    {
                        xe.SetAttribute("Time", Common.InitInfo.GetTimeString(DateTime.Now));
                    }
                    Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
                }
            }
            return true;
        }

        /// <summary>
        /// 发邮件后在收件箱中的时间设置为发邮件的时间
        /// </summary>
        public bool SetEmailReceiveTime()
        {
            // Gives every mail in the box named by Common.InitInfo.InboxsName that has a missing
            // or empty Time attribute the current time, leaves existing times as they are, and
            // writes the document to the file.
            XmlDocument xmlDoc = ReadXml();
            XmlNode root = xmlDoc.SelectSingleNode(Common.InitInfo.RootName);
            if (root == null)
            {
                throw new Exception("Outlook文件根节点读取失败！");
            }
            XmlNodeList xnl = root.SelectSingleNode(Common.InitInfo.InboxsName).ChildNodes;
            foreach (XmlNode xn in xnl)
            {
                XmlElement xe = (XmlElement)xn;
                if (string.IsNullOrEmpty(xe.GetAttribute("Time")))
                {
                    xe.SetAttribute("Time", Common.InitInfo.GetTimeString(DateTime.Now));
                }
                Common.CommonHelper.SaveFileBase64Encode(xmlDoc.OuterXml, Common.InitInfo.OEDataPath);
            }
            return true;
        }

        /// <summary>
        /// 读取Xml文档
        /// </summary>
        /// <returns>Xml文档</returns>
        private XmlDocument ReadXml()
        {
            // Reads the file text through Common.CommonHelper.ReadFileBase64Decode and parses it
            // into a new XmlDocument, so each caller gets its own copy. Comments are skipped while
            // reading, which keeps comment nodes out of the child lists that other methods cast to
            // XmlElement.
            XmlDocument xmlDoc = new XmlDocument();
            XmlReaderSettings xmlRS = new XmlReaderSettings();
            //删除XML中的注释
            xmlRS.IgnoreComments = true;
            //读取加密分割的字符串
            string xmlString = Common.CommonHelper.ReadFileBase64Decode(Common.InitInfo.OEDataPath);
            using (XmlReader xmlR = XmlReader.Create(new StringReader(xmlString),xmlRS))
            {
                xmlDoc.Load(xmlR);
                xmlR.Close();
                return xmlDoc;
            }
        }
    }
}
