using System.Xml;

namespace MultiLingual
{
    public class XmlHelper<T>
    {
        /// <summary>
        /// 读取节点值
        /// Read a node's inner text, or its attribute when one is named; "" when the node is not there.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="node"></param>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public static string Read(string path, string node, string attribute)
        {
            // The file is loaded on every call, so a Read sees the result of the last Update.
            XmlDocument doc = new XmlDocument();
            // With no resolver set, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(path);
            // Only the first match counts, and a path that selects an attribute or text node fails
            // this cast.
            XmlElement element = (XmlElement)doc.SelectSingleNode(node);
            if (element == null)
            {
                return "";
            }
            // GetAttribute also returns "" when the attribute is missing.
            return attribute == "" ? element.InnerText : element.GetAttribute(attribute);
        }

        /// <summary>
        /// 写入节点值
        /// Set a node's inner text, or its attribute when one is named, and save the file.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="node"></param>
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        public static void Update(string path, string node, string attribute, string value)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            // The node must already exist, because it is not created here.
            XmlElement element = (XmlElement)doc.SelectSingleNode(node);
            if (attribute == "")
            {
                element.InnerText = value;
            }
            else
            {
                element.SetAttribute(attribute, value);
            }
            // Save rewrites the whole file.
            doc.Save(path);
        }
    }
}
