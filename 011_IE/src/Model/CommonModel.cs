using System.Collections.Generic;

namespace IE.Model
{
    /// <summary>
    /// IEFile.data 中的一个第3层节点：所在的第2层节点名、节点名、SID、Name及其余属性
    /// </summary>
    public class CommonModel
    {
        private readonly List<NodeKeyValue> nodePropKvs = new List<NodeKeyValue>();

        public string Level2NodeName { get; set; }
        public string Level3NodeName { get; set; }
        public string SID { get; set; }
        public string Name { get; set; }

        public void AddNodePropKv(NodeKeyValue nkv) => nodePropKvs.Add(nkv);

        /// <summary>
        /// Returns the live list, not a copy; adding to it changes this model.
        /// </summary>
        public List<NodeKeyValue> GetAllPropKeyVal() => nodePropKvs;
    }
}
