/*
 * Mirrors the child elements of the Config node in NavigationConfig.xml into public static string
 * fields named after them with an underscore prefix, and writes single values back to both field
 * and file. GetNavigationXMLValue loads the whole Config section at once, while WriteNodeValue
 * changes one node. Errors while reading the file are logged and leave the fields unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace MultiLingual
{
    public class NavigationHelper
    {
        public static float Scale;
        public static string _Create;
        public static string _AddElement;
        public static string _Guide;
        protected static Dictionary<string, string> DicNavigation = new Dictionary<string, string>();
        static string configName = AppDomain.CurrentDomain.BaseDirectory + "NavigationConfig.xml";
        private const string configNode = "Navigation//Config//";

        public static void GetNavigationXMLValue()
        {
            try
            {
                XmlDocument myXMLDoc = new XmlDocument();
                myXMLDoc.XmlResolver = null;
                myXMLDoc.Load(configName);
                XmlElement root = myXMLDoc.DocumentElement;
                // Config must be a direct child of the root element. Each of its child nodes
                // becomes the key _Name, so <Guide>true</Guide> sets _Guide to true; a comment
                // node gives _#comment, which matches no field.
                XmlNodeList nodelist = root.SelectSingleNode("Config").ChildNodes;
                foreach (XmlNode node in nodelist)
                {
                    DicNavigation.Add("_" + node.Name, node.InnerText);
                }
                foreach (var item in DicNavigation)
                {
                    Type type = typeof(NavigationHelper);
                    try
                    {
                        // Keys that match no public field stay in DicNavigation but change
                        // nothing, and a failing assignment is ignored so the remaining entries
                        // still apply.
                        type.GetFields().FirstOrDefault(f => f.Name == item.Key)?.SetValue(item.Value, item.Value);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                SimpleLog.Log(ex.Message);
            }
        }

        /// <summary>
        /// 写入节点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="value"></param>
        public static void WriteNodeValue(string node, string value = "false")
        {
            // For example, WriteNodeValue("Guide", "true") sets _Guide and then the
            // Navigation//Config//Guide node in the file.
            string key = string.Format("_{0}", node);
            Type type = typeof(NavigationHelper);
            try
            {
                type.GetFields().FirstOrDefault(f => f.Name == key)?.SetValue(value, value);
            }
            catch
            {
            }
            XmlHelper<object>.Update(configName, configNode + node, "", value);
        }
    }
}
