namespace OE.Model
{
    /// <summary>
    /// 联系人：Contacts/Group 下的一个 Contact 节点；也用作通讯簿列表中的组标题行
    /// </summary>
    public class Contact
    {
        public string SID { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Fax { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Company { get; set; }
        public string Postcode { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// 列表图标：0 组，1 联系人
        /// </summary>
        public int ImageIndex { get; set; }
    }
}
