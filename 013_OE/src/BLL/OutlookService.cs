/*
 * Passes mail and contact operations straight through to the shared OutlookDAL.Instance and adds
 * only a few rules of its own. Adding an email stores it in the named box. For one fixed recipient
 * value, it also places the email in the inbox as unread. The list overloads of delete and move
 * loop over single-item calls, GetMail rejects empty arguments before reaching the data layer, and
 * GetContactAndGroupList can narrow the full contact list to one group.
 */
using System.Collections.Generic;
using OE.Common;
using OE.DAL;
using OE.Model;

namespace OE.BLL
{
    public class OutlookService
    {

        /// <summary>
        /// The email is stored in boxName first. When Program._ToUpper(email.To) equals the fixed
        /// value, the same Email object has its ReadState set to unread and is also added to the
        /// inbox, so it appears in two boxes.
        /// </summary>
        public void AddEamil(string boxName, Email email)
        {
            OutlookDAL.Instance.AddEamil(boxName, email);
            if (Program._ToUpper(email.To) == "NEEA")
            {
                email.ReadState = EmailReadState.未读;
                OutlookDAL.Instance.AddEamil(InitInfo.InboxsName, email);
            }

        }
        public bool AddContact(string group, Contact contact)
        {
           return OutlookDAL.Instance.AddContact(group,contact);
        }

        public bool AddContactGroup(string group)
        {
           return OutlookDAL.Instance.AddContactGroup(group);
        }

        public bool ModifyContactGroupName(string srcGroupName, string newGroupName)
        {
            return OutlookDAL.Instance.ModifyContactGroupName(srcGroupName, newGroupName);
        }

        public bool DeleteboxsEamil(string sid)
        {
            return OutlookDAL.Instance.DeleteboxsEamil(sid);
        }
        public bool DeleteContactGroup(string fromGroup, string toGroup = "")
        {
            return OutlookDAL.Instance.DeleteContactGroup(fromGroup, toGroup);
        }
        public bool DeleteContact(string contactEmail)
        {
            return OutlookDAL.Instance.DeleteContact(contactEmail);
        }
        public bool DeleteContactBySID(string sid)
        {
            return OutlookDAL.Instance.DeleteContactBySID(sid);
        }
        public bool ClearDeleteboxsEamil()
        {
            return OutlookDAL.Instance.ClearDeleteboxsEamil();
        }
        /// <summary>
        /// Each sid is deleted through the single-sid overload, and that call's result is not
        /// checked. This method therefore returns true whatever those calls report, and an empty
        /// list does nothing and still returns true.
        /// </summary>
        public bool DeleteboxsEamil(List<string> sidList)
        {
            foreach (var sid in sidList)
            {
                DeleteboxsEamil(sid);
            }
            return true;
        }
        public bool MoveEmail(string fromBoxs, string toBoxs, string sid)
        {
            return OutlookDAL.Instance.MoveEmail(fromBoxs, toBoxs, sid);
        }
        /// <summary>
        /// Same pattern as the list delete: each sid is moved from fromBoxs to toBoxs by its own
        /// call, and the results are not combined into the return value.
        /// </summary>
        public bool MoveEmail(string fromBoxs, string toBoxs, List<string> sidList)
        {
            foreach (var sid in sidList)
            {
                MoveEmail(fromBoxs, toBoxs, sid);  
            }
            return true;
        }

        public Email GetMail(string boxs, string sid)
        {
            // Both the folder and the sid must be non-empty; otherwise an exception is thrown and
            // the data layer is never called.
            if (string.IsNullOrEmpty(boxs) || string.IsNullOrEmpty(sid))
            {
                throw new System.Exception("查找邮件的文件夹或SID都不为空！");
            }
            return OutlookDAL.Instance.GetMail(boxs, sid);
        }
        public List<Email> GetMailList(string boxs)
        {
            return OutlookDAL.Instance.GetMailList(boxs);
        }


        public List<string> GetGroupList()
        {
            return OutlookDAL.Instance.GetGroupList();
        }

        /// <summary>
        /// With no group name, the full list from the data layer is returned. Otherwise, a new list
        /// keeps only contacts whose GroupName, passed through Program._ToUpper, equals the
        /// upper-cased groupName.
        /// </summary>
        public List<Contact> GetContactAndGroupList(string groupName = "")
        {
            var list =  OutlookDAL.Instance.GetContactAndGroupList(); 
            if (!string.IsNullOrEmpty(groupName))
            {
                return list.FindAll(o => Program._ToUpper(o.GroupName) == groupName.ToUpper());
            }
            return list;
        }
        public List<Contact> GetContact()
        {
            return OutlookDAL.Instance.GetContact();
        }
        public List<string> GetContactGroup()
        {
            return OutlookDAL.Instance.GetContactGroup();
        }

        public OutlookState GetOutlookState()
        {
            return  OutlookDAL.Instance.GetOutlookState();
        }

        public bool SetEmailReadState(string boxs, string sid,EmailReadState emailReadState)
        {
            return OutlookDAL.Instance.SetEmailReadState(boxs, sid, emailReadState);
        }

        public bool SetOutlookStateReceive()
        {
            return OutlookDAL.Instance.SetOutlookStateReceive();
        }
    }
}
