using BrabeRix.ParseParam;

namespace BrabeRix.Utils
{
    /// <summary>
    /// OsFile.data中的用户帐户(UserAccount节点)
    /// </summary>
    class UserAccountParse
    {
        private OsScoringXmlQry osQry;

        public UserAccountParse(string filePath)
        {
            this.osQry = new OsScoringXmlQry(filePath);
        }

        /// <summary>
        /// 按帐户名(Name，不区分大小写)查找帐户，未找到时为null
        /// </summary>
        public XeNodeModel FindAccountByName(string accountName)
        {
            // The query is a UserAccount node with a single Name property set to the requested
            // account name.
            XeNodeModel xm = new XeNodeModel { NodeName = "UserAccount" };
            xm.AddNodePropKv(new NodeKeyValue("Name", accountName));
            return this.osQry.FindNodeValueByKey(xm);
        }
    }
}
