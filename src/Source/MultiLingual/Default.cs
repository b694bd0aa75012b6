/*
 * Holds application-wide settings as public static fields and keeps them in step with the XML file
 * at LanguageDefine. ReadDefault loads every setting node into the fields. ReadDefaultLanguage
 * calls ReadDefault and then resolves the UI language, recording the current culture on the first
 * run. WriteDefaultLanguage and WriteNodeValue write values back through XmlHelper, and
 * GetLanguageList reads the items listed in the same file for a given language. The field
 * initializers are the values in effect until ReadDefault runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml;

namespace MultiLingual
{
    public class Default
    {
        public static float Scale;
        public static string CustomerCode = " HMark";
        public static string Suffix = ".tprt";
        public static string Brand = "Prt";
        public static string VersionNumber = "HMark V1.01.11";
        public static bool Updates = true;
        public static bool RFID = false;
        public static bool Create = false;
        public static bool AddElement = false;
        public static bool Guide = false;
        public static int Type = 0;
        public static string UpdatePath = "dalnerix.com.hmark.pc";
        /// <summary>
        /// Built once by the static initializer from the executable's folder. Every method here
        /// loads this file as XML, so it must exist and parse before any of them is called.
        /// </summary>
        private static string LanguageDefine = Application.StartupPath + "\\" + @"Lang\Default.dll";
        /// <summary>
        /// XPath from the document root: Default//X selects any X element below a root named
        /// Default.
        /// </summary>
        private const string DefaultLanguage = "Default//DefaultLanguage";
        public static string _DefaultLanguage = null;
        #region 读取默认语言
        public static string ReadDefaultLanguage()
        {
            // Loads every config field first, so an exception from a missing or unparsable node
            // propagates out of this method before any language is resolved.
            ReadDefault();
            string systemLanguage = XmlHelper<object>.Read(LanguageDefine, "Default//SystemLanguage", "");
            // An empty SystemLanguage marks a first run. The current culture name, for example
            // en-US or zh-CN, is stored as both SystemLanguage and DefaultLanguage, so later runs
            // take the else branch.
            if (systemLanguage == "")
            {
                _DefaultLanguage = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
                XmlHelper<object>.Update(LanguageDefine, "Default//SystemLanguage", "", _DefaultLanguage);
                WriteDefaultLanguage(_DefaultLanguage);
                return _DefaultLanguage;
            }
            else
            {
                string thisLang = XmlHelper<object>.Read(LanguageDefine, DefaultLanguage, "");
                // A stored but empty DefaultLanguage falls back to en-US.
                _DefaultLanguage = thisLang.Length == 0 ? "en-US" : thisLang;
                return _DefaultLanguage;
            }
        }
        #endregion

        #region 写入默认语言
        public static void WriteDefaultLanguage(string lang)
        {
            XmlHelper<object>.Update(LanguageDefine, DefaultLanguage, "", lang);
        }

        /// <summary>
        /// 写入节点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="value"></param>
        public static void WriteNodeValue(string node, bool value = false)
        {
            Type type = typeof(Default);
            try
            {
                // The lookup finds the public field whose name equals node, but only a bool field
                // such as Updates or Guide accepts the value. For a string or int field SetValue
                // throws, the catch drops it, and the XML write below still happens.
                type.GetFields().FirstOrDefault(f => f.Name == node)?.SetValue(value, value);
            }
            catch
            {
            }
            // Stores value.ToString(), that is True or False, which Convert.ToBoolean in
            // ReadDefault accepts on the next load.
            XmlHelper<object>.Update(LanguageDefine, "Default//" + node, "", value.ToString());
        }
        #endregion

        #region 得到语言值
        /// <summary>
        /// 得到语言列表
        /// </summary>
        /// <param name="lang"></param>
        public static System.Collections.IList GetLanguageList(string lang)
        {
            System.Collections.IList list = new System.Collections.ArrayList();
            //读取 XML 
            XmlReader xmlRead = new XmlTextReader(LanguageDefine) { XmlResolver = null };
            //初始化一个 XmlDocument 类的新实例。
            XmlDocument doc = new XmlDocument();
            //打开一个xml文件
            doc.Load(xmlRead);
            //提取文档节点
            XmlNode node = doc.DocumentElement;
            //找到语言匹配的Area，逐行读取其所有Item
            foreach (XmlNode area in node.SelectNodes("/Default/List/Area"))
            {
                // An Area matches when any of its Language children has exactly the text lang; a
                // null lang is compared as the empty string.
                bool matches = false;
                foreach (XmlNode language in area.SelectNodes("Language"))
                {
                    if (language.InnerText == (lang ?? ""))
                        matches = true;
                }
                if (!matches)
                    continue;
                // Items of every matching Area are appended in document order. When no Area
                // matches, the returned list is empty.
                foreach (XmlNode i in area.SelectNodes("List/Item"))
                {
                    list.Add(i.InnerText);
                }
            }
            //关闭xml文件
            xmlRead.Close();
            return list;
        }
        #endregion

        #region 读取默认config值
        public static void ReadDefault()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(LanguageDefine);
            // Each node must exist. SelectSingleNode returns null for a missing one, and reading
            // InnerText then throws NullReferenceException; fields assigned before that point stay
            // updated and the rest stay unchanged.
            CustomerCode = doc.SelectSingleNode("Default//CustomerCode").InnerText;
            Suffix = doc.SelectSingleNode("Default//Suffix").InnerText;
            Brand = doc.SelectSingleNode("Default//Brand").InnerText;
            VersionNumber = doc.SelectSingleNode("Default//VersionNumber").InnerText;
            // Convert.ToBoolean accepts True or False in any letter case and throws
            // FormatException otherwise. Type below must be an integer string for Int32.Parse.
            Updates = Convert.ToBoolean(doc.SelectSingleNode("Default//Updates").InnerText);
            RFID = Convert.ToBoolean(doc.SelectSingleNode("Default//RFID").InnerText);
            UpdatePath = doc.SelectSingleNode("Default//UpdatePath").InnerText;
            Type = Int32.Parse(doc.SelectSingleNode("Default//Type").InnerText);
            Create = Convert.ToBoolean(doc.SelectSingleNode("Default//Create").InnerText);
            AddElement = Convert.ToBoolean(doc.SelectSingleNode("Default//AddElement").InnerText);
            Guide = Convert.ToBoolean(doc.SelectSingleNode("Default//Guide").InnerText);

        }
        #endregion
    }
}
