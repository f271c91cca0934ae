namespace BrabeRix.ParseParam
{
    /// <summary>
    /// OEFile.data通讯簿中的一个联系人(Contacts/Group/Contact节点)
    /// </summary>
    internal class OEContact
    {
        /// <summary>
        /// Nothing is set here, so any field the contact node lacks stays null until it is filled.
        /// </summary>
        public string Sid { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Fax { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Company { get; set; }
        public string Postcode { get; set; }
    }
}
