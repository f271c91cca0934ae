/*
 * Answers queries against OsFile.data, the OS simulation configuration. It reloads the XML on each
 * call and copies element attributes into XeNodeModel instances as NodeKeyValue pairs.
 * FindNodeValue takes the first element with the requested name anywhere in the document.
 * FindNodeValueByKey loads every such element through LoadAllNodeValue and returns the first whose
 * attributes contain all key/value pairs set on the query model. Attribute keys use the local
 * name, so namespaces are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using BrabeRix.ParseParam;

namespace BrabeRix.Utils
{
    class OsScoringXmlQry
    {
        private string xmlFile;//xml配置文件目录

        /// <summary>
        /// Fails early with PingException when the file is missing from the folder.
        /// </summary>
        public OsScoringXmlQry(string filePath)
        {
            string fileName = "OsFile.data";
            this.xmlFile = Path.Combine(filePath, fileName);
            if (!File.Exists(xmlFile))
            {
                throw new PingException("未找到Os仿真配置文件");
            }
        }

        private XElement GetOsXmlConfig()
        {
            return XElement.Load(xmlFile);
        }

        /// <summary>
        /// 查找节点属性，仅限同一节点且任务展示顺序的节点
        /// </summary>
        /// <param name="xm"></param>
        /// <returns></returns>
        public XeNodeModel FindNodeValue(XeNodeModel xm)
        {
            XElement root = this.GetOsXmlConfig();
            IEnumerable<XElement> elements = root.Descendants(xm.NodeName);
            if (elements == null || elements.Count() == 0)
            {
                return null;
            }
            // Only the first match in document order is used, and later elements with the same
            // name are ignored.
            XElement nodeInfo = elements.First();
            if (nodeInfo == null)
            {
                return null;
            }
            //节点对象信息组装
            XeNodeModel returnXm = new XeNodeModel();
            foreach (XAttribute attr in nodeInfo.Attributes())
            {
                returnXm.AddNodePropKv(new NodeKeyValue(){ 
                PropKey = attr.Name.LocalName, 
                PropVal = attr.Value});
            }
            return returnXm;
        }
        /// <summary>
        /// 查找节点属性，根据节点属性元素再查找节点属性
        /// </summary>
        /// <param name="xm"></param>
        /// <returns></returns>
        public XeNodeModel FindNodeValueByKey(XeNodeModel xm)
        {
            List<XeNodeModel> xmInfoLst = this.LoadAllNodeValue(xm);

            

            // Candidates are tried in document order, and the first full match wins; null means no
            // element carried every requested pair.
            foreach (XeNodeModel xmInfo in xmInfoLst)
            {
                if (this.IsEqualNodeKey(xmInfo.GetAllPropKeyVal(),
                    xm.GetAllPropKeyVal()))
                {
                    return xmInfo;
                }
            }


            return null;
        }
        /// <summary>
        /// Counts query pairs matched by some node pair, comparing keys and values ordinally and
        /// ignoring case, and returns true once the count reaches the query size. For example,
        /// query {Type=1} matches node {Name=a, Type=1} on its second attribute. An empty query
        /// matches any node with at least one attribute, but not one with none.
        /// </summary>
        private bool IsEqualNodeKey(List<NodeKeyValue> nkvLstSrc, 
            List<NodeKeyValue> nkvLstDest)
        {
            //存在
            int intWhole = nkvLstDest.Count();


            int intReady = 0;

            foreach (NodeKeyValue nkvSrc in nkvLstSrc)
            {
                foreach (NodeKeyValue nkvDest in nkvLstDest)
                {
                    if (nkvSrc.PropKey.Equals(nkvDest.PropKey,
                        StringComparison.OrdinalIgnoreCase) &&
                        nkvSrc.PropVal.Equals(nkvDest.PropVal,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        intReady++;
                        break;
                    }
                }

                if (intWhole == intReady)
                {
                    return true;
                }
            }

            return false;
        }

        public List<XeNodeModel> LoadAllNodeValue(XeNodeModel xm)
        { 
            List<XeNodeModel> xmInfoLst = new List<XeNodeModel>();

            XElement root = this.GetOsXmlConfig();
            
            //根据节点名获取节点对象
            IEnumerable<XElement> elements = root.Descendants(xm.NodeName);

            XeNodeModel nmodel = null;
            // Yields an empty list when no element has the requested name.
            foreach (XElement nodeInfo in elements)
            { 
                //节点对象信息组装
                nmodel = new XeNodeModel();
                foreach (XAttribute attr in nodeInfo.Attributes())
                {
                    nmodel.AddNodePropKv(new NodeKeyValue()
                    {
                        PropKey = attr.Name.LocalName,
                        PropVal = attr.Value
                    });
                }
                xmInfoLst.Add(nmodel);
            }            
            return xmInfoLst;
        
        }
    }
}
