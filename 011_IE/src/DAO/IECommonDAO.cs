/*
 * Reads and writes three-level XML: the WinIE root, group elements named by Level2NodeName, and
 * entries named by Level3NodeName that carry SID, Name and the model's key/value pairs as
 * attributes. Each public method loads the whole file, works on the tree, and saves only when it
 * changed something. Most methods return 1 for a change and 0 otherwise. Name lookups use
 * Descendants, so they ignore which group holds an entry. ExistModelNodeByContent is the exception
 * and looks only under the first matching group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using IE.Model;
using IE.Utils;

namespace IE.DAO
{
    /// <summary>
    /// 通用类的数据访问
    /// </summary>
    public class IECommonDAO : IEBaseDAO
    {
        #region 添加
        /// <summary>
        /// 在某些系统配置的情况下增加节点信息
        /// </summary>
        /// <param name="cm"></param>
        /// <returns></returns>
        public int AddModelNode(CommonModel cm, bool isUniqueLevel3Node = true)
        {
            XElement osRoot = GetOsXmlConfig();
            //xml的配置文件有某种类型的配置，则不能再次增加配置
            if (IsExistNodeByName(osRoot, cm.Level3NodeName))
            {
                if (isUniqueLevel3Node) return 0;
            }

            // The entry goes under the first group of that name; when no group exists, a new group
            // holding the entry is appended to the root.
            XElement fe = FindXEleByNode(osRoot, cm.Level2NodeName);
            if (fe == null)
            {         
                osRoot.Add(new XElement(cm.Level2NodeName,BulidNodeEleLvl3(cm)));
            }
            else
                fe.Add(BulidNodeEleLvl3(cm));
            
            SaveXml(osRoot);
            return 1;
        }

        private XElement BulidNodeEleLvl3(CommonModel cm)
        {
            // An empty SID becomes "1" and an empty Name becomes "DefaultName", and empty property
            // values become "-". SIDs are not checked for uniqueness, so two adds without a SID
            // give two entries with SID "1".
            XElement xeOutput = new XElement( cm.Level3NodeName,
                            new XAttribute("SID",string.IsNullOrEmpty(cm.SID)?"1":cm.SID),
                            new XAttribute("Name",string.IsNullOrEmpty(cm.Name)?"DefaultName":cm.Name)
                            );
            //增加其属性值
            foreach (NodeKeyValue NKV in cm.GetAllPropKeyVal())
                xeOutput.Add(new XAttribute(NKV.PropKey, string.IsNullOrEmpty(NKV.PropVal) ? "-" : NKV.PropVal));
            return xeOutput;
        }
        #endregion
        #region 修改
        /// <summary>
        /// 简易修改某个Node的所有属性
        /// </summary>
        /// <param name="cm"></param>
        public int UpdateModelNode(CommonModel cm)
        {
            XElement xe = GetOsXmlConfig();
            if (!IsExistNodeByName(xe, cm.Level3NodeName)) return 0;//表示失败
            // Only the first matching node in document order is changed.
            XElement xeSim = xe.Descendants(cm.Level3NodeName).First();//第一个是唯一的
            // Empty values are written as "" and keep the attribute, unlike the "-" used when
            // adding. Attributes not in the model keep their old values.
            foreach (NodeKeyValue NKV in cm.GetAllPropKeyVal())
                xeSim.SetAttributeValue(NKV.PropKey, string.IsNullOrEmpty(NKV.PropVal) ? "" : NKV.PropVal);
            SaveXml(xe);
            return 1;//表示修改成功
        }
        /// <summary>
        /// 检测其内容是否已经存在
        /// </summary>
        /// <param name="cm"></param>
        /// <param name="nks"></param>
        /// <returns>值为：1:已存在 ；0不存在</returns>
        public int ExistModelNodeByContent(CommonModel cm, List<NodeKeyValue> nks)
        {
            XElement osRoot = GetOsXmlConfig();
            XElement fe = FindXEleByNode(osRoot, cm.Level2NodeName);
            if(fe!=null){
                // Elements looks only at direct children of the first matching group.
                foreach (XElement lvl3Node in fe.Elements(cm.Level3NodeName))
                {
                    foreach (NodeKeyValue nk in nks)
                    {
                      // One matching pair is enough. Values are compared with spaces removed and
                      // case ignored, so a stored "C:\My Dir" matches "c:\mydir".
                      if (lvl3Node.Attribute(nk.PropKey) != null
                      && lvl3Node.Attribute(nk.PropKey).Value.ToString().Replace(" ", "").Equals(nk.PropVal.Replace(" ", ""), StringComparison.OrdinalIgnoreCase))
                       {
                             return 1;
                      }
                    }
                }
            }
            return 0;
        }
        #endregion
        #region 加载某个xmlNode
        /// <summary>
        /// 加载某个node
        /// </summary>
        /// <param name="cm"></param>
        public CommonModel LoadXmlNode(CommonModel cm)
        {
            XElement xe = GetOsXmlConfig();
            IEnumerable<XElement> xeEnum = xe.Descendants(cm.Level3NodeName);
            // Descendants never returns null, so an empty sequence is what leads to the null
            // result here.
            if (xeEnum == null || xeEnum.Count() == 0) return null;

            XElement xeNode = xeEnum.First();
            if (xeNode == null) return null;

            CommonModel cmTmp = new CommonModel();
            foreach (XAttribute att in xeNode.Attributes())
            {
                FillSidNameValue(cmTmp, att);
                // Every attribute, including SID and Name, is also stored in the property list.
                cmTmp.AddNodePropKv(new NodeKeyValue { PropKey = att.Name.LocalName, PropVal = att.Value });
            }

            // Only Level3NodeName is copied back; Level2NodeName stays unset, unlike in
            // LoadAllXmlNodes.
            cmTmp.Level3NodeName = cm.Level3NodeName;
            
            return cmTmp;
        }
        #endregion
        #region 加载所有的XmlNode
        /// <summary>
        /// 加载所有的xmlNode
        /// </summary>
        /// <param name="cm"></param>
        public List<CommonModel> LoadAllXmlNodes(CommonModel cm)
        {
            List<CommonModel> ll = new List<CommonModel>();
            XElement xe = GetOsXmlConfig();
            // Collects matches at any depth and from every group, in document order. The result is
            // an empty list when there are none.
            IEnumerable<XElement> xeEnum = xe.Descendants(cm.Level3NodeName);
            CommonModel cmTmp;
            foreach (XElement xeNode in xeEnum)
            {
                cmTmp = new CommonModel();
                cmTmp.Level2NodeName = cm.Level2NodeName;
                cmTmp.Level3NodeName = cm.Level3NodeName;
                foreach (XAttribute att in xeNode.Attributes())
                {
                    FillSidNameValue(cmTmp, att);
                    cmTmp.AddNodePropKv(new NodeKeyValue { PropKey = att.Name.LocalName, PropVal = att.Value });
                }   
                ll.Add(cmTmp);            
            }
            return ll;
        }
        private void FillSidNameValue(CommonModel cmTmp, XAttribute att)
        {
            // Attribute names are compared case-sensitively, so "sid" is not treated as the SID.
            if ("SID".Equals(att.Name.LocalName))
                cmTmp.SID = att.Value;
            else if ("Name".Equals(att.Name.LocalName))
                cmTmp.Name = att.Value;
        }
        #endregion
        #region 删除
        /// <summary>
        /// 根据SID删除指定的节点
        /// </summary>
        /// <param name="cm"></param>
        public int DeleteModelNodeBySID(CommonModel cm)
        {
            XElement xe = GetOsXmlConfig();
            if (!IsExistNodeByName(xe, cm.Level3NodeName)) return 0;
            IEnumerable<XElement> xeEnum = xe.Descendants(cm.Level3NodeName);
            foreach (XElement xeNode in xeEnum)
            {
                foreach (XAttribute att in xeNode.Attributes())
                {
                    // SIDs are compared with ordinal equality, and only the first node with a
                    // matching SID is removed.
                    if ("SID".Equals(att.Name.LocalName) && att.Value.Equals(cm.SID))
                    {
                        xeNode.Remove();
                        SaveXml(xe);
                        // Returning right after Remove ends the Descendants loop, so enumeration
                        // does not go on over a changed tree.
                        return 1;
                    }
                }
            }
            return 0;
        }
        #endregion
        #region 修改
        /// <summary>
        /// 根据SID来修改
        /// </summary>
        /// <param name="cm"></param>
        public int UpdateModelNodeBySID(CommonModel cm)
        {
            XElement xe = GetOsXmlConfig();
            if (!IsExistNodeByName(xe, cm.Level3NodeName)) return 0;
            IEnumerable<XElement> xeEnum = xe.Descendants(cm.Level3NodeName);
            foreach (XElement xeNode in xeEnum)
            {
                foreach (XAttribute att in xeNode.Attributes())
                {
                    // Only the first node with an equal SID is updated; with duplicate SIDs the
                    // others are left as they were.
                    if ("SID".Equals(att.Name.LocalName) && att.Value.Equals(cm.SID))
                    {
                        foreach (NodeKeyValue NKV in cm.GetAllPropKeyVal())
                            xeNode.SetAttributeValue(NKV.PropKey, string.IsNullOrEmpty(NKV.PropVal) ? "" : NKV.PropVal);
                        SaveXml(xe);
                        return 1;
                    }
                }
            }
            return 0;
        }
        #endregion

    }
}
