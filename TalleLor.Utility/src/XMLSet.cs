using System.Collections;
using System.Xml;

namespace TalleLor.Utility
{
    /// <summary>
    /// 读取键值XML: 根节点下每个子节点为一项, 节点名(小写)为键, 节点文本为值
    /// </summary>
    public class XMLSet
    {
        public static Hashtable Read(string xmlPath)
        {
            Hashtable ht = new Hashtable();
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                    ht[node.Name.ToLower()] = node.InnerText;
            }
            return ht;
        }
    }
}
