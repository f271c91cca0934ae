using System;
using System.Collections.Generic;

namespace BrabeRix.ParseParam
{
    /// <summary>
    /// 一个XML节点：节点名及其属性(NodeKeyValue)列表
    /// </summary>
    public class XeNodeModel
    {
        /// <summary>
        /// Entries keep insertion order and duplicate keys are allowed; lookups return the first
        /// match.
        /// </summary>
        private List<NodeKeyValue> lstNodePropKv = new List<NodeKeyValue>();

        /// <summary>
        /// 节点名
        /// </summary>
        public string NodeName { get; set; }

        public void AddNodePropKv(NodeKeyValue nkv)
        {
            this.lstNodePropKv.Add(nkv);
        }

        /// <summary>
        /// Returns the node's own list, not a copy, so changes made by the caller alter this node.
        /// </summary>
        public List<NodeKeyValue> GetAllPropKeyVal()
        {
            return this.lstNodePropKv;
        }

        /// <summary>
        /// 属性值(属性名不区分大小写)，无此属性时为空串
        /// </summary>
        public string GetNodePropVal(string key)
        {
            foreach (NodeKeyValue nkv in this.lstNodePropKv)
            {
                if (string.Equals(nkv.PropKey, key, StringComparison.OrdinalIgnoreCase))
                {
                    return nkv.PropVal;
                }
            }
            return string.Empty;
        }
    }
}
