/*
 * Loads a per-language XML resource file into five static string dictionaries and applies their
 * entries to WinForms forms, dialogs, menus, toolbars and context menus. Load resets the
 * dictionaries and fills them through readLanguage and parseXml, which turn each Item element into
 * a key of the form Group.key. The Refresh and Set methods then build the same kind of key from a
 * form name, a control name or a strip's Tag, and replace the text when the key is found. Load
 * must run before any Refresh call; otherwise lookups miss and controls keep their designer text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Windows.Forms;
using System.IO;


namespace MultiLingual
{
    public class Localization
    {
        /// <summary>
        /// Joins a group name and an item key on both the loading and the lookup side, so group
        /// MainForm and key btnOk give MainForm.btnOk.
        /// </summary>
        public const string ItemSeparator = ".";

        private static Dictionary<string, string> menu = new Dictionary<string, string>();
        private static Dictionary<string, string> toolbar = new Dictionary<string, string>();
        private static Dictionary<string, string> dialog = new Dictionary<string, string>();
        private static Dictionary<string, string> formlang = new Dictionary<string, string>();
        private static Dictionary<string, string> global = new Dictionary<string, string>();

        /// <summary>
        /// Load first sets this to the requested name, then overwrites it with the file's language
        /// attribute, which is null when the attribute is absent.
        /// </summary>
        public static string Lang { get; private set; }

        /// <summary>
        /// Get a value indicating whether there is any language loaded.
        /// </summary>
        public static bool HasLang { get; set; }

        /// <summary>
        /// These return the same dictionary instances that Load clears and refills, so a reference
        /// kept by a caller reflects later loads.
        /// </summary>
        public static Dictionary<string, string> Menu { get => menu; private set { } }
        public static Dictionary<string, string> Toolbar { get => toolbar; private set { } }
        public static Dictionary<string, string> FormLang { get => formlang; private set { } }
        public static Dictionary<string, string> Dialog { get => dialog; private set { } }
        public static Dictionary<string, string> Global { get => global; private set { } }

        private static string obje = "";

        #region [Load]
        /// <summary>
        /// Load a language
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        public static bool Load(string lang)
        {
            // After a file is opened, Lang holds its language attribute, so this early return only
            // triggers when that attribute equals the name passed in. If the file could not be
            // opened, Lang still holds lang and a repeat call also returns true here.
            if (Lang != null && Lang.Equals(lang))
            {
                return true;
            }
            else
            {
                bool ret = false;

                // For lang zh-CN this gives StartupPath//Lang//zh-CN.xml; Windows paths accept the
                // doubled separators.
                string path = string.Format("{0}//{1}//{2}.xml", Application.StartupPath, "Lang", lang);
                Lang = lang;

                // Cleared before reading so that entries of the previous language never survive,
                // even when the new file fails to load.
                Menu.Clear();
                Toolbar.Clear();
                Dialog.Clear();
                FormLang.Clear();
                Global.Clear();

                try
                {
                    // HasLang follows the result of the last load, including a failed one.
                    HasLang = ret = readLanguage(path);
                }
                catch (Exception ex)
                {
                    SimpleLog.Log(ex);
                    throw;
                }
                return ret;
            }
        }



        /// <summary>
        /// Read the specified language's dictionary.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool readLanguage(string path)
        {
            XmlReader reader;
            try
            {
                // A failure to create the reader is logged and reported as false instead of
                // thrown.
                reader = XmlReader.Create(path);
            }
            catch (Exception ex)
            {
                SimpleLog.Log(ex);
                return false;
            }

            try
            {
                // Moves to the first Resource element, whose language attribute replaces the
                // requested name in Lang.
                reader.ReadToFollowing("Resource");
                Lang = reader.GetAttribute("language");

                // The reader only moves forward, so the five sections are found only if they
                // appear in the file in this order. A section placed before one already read is
                // passed over, and its dictionary stays empty.
                parseXml(reader, "Menu", Menu);
                parseXml(reader, "Toolbar", Toolbar);
                parseXml(reader, "Form", FormLang);
                parseXml(reader, "Dialog", Dialog);
                parseXml(reader, "Global", Global);
            }
            catch (Exception ex)
            {
                SimpleLog.Log(ex);
                return false;
            }


            return true;
        }


        /// <summary>
        /// Parser of language file
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="item"></param>
        /// <param name="dic"></param>
        private static void parseXml(XmlReader reader, string item, Dictionary<string, string> dic)
        {
            try
            {
                // If the section is missing, ReadToFollowing leaves the reader at end of file and
                // ReadSubtree then throws; the empty catch leaves the dictionary as it is.
                reader.ReadToFollowing(item);
                XmlReader readerSub = reader.ReadSubtree();
                // The subtree's first element is the section itself, so Item elements directly
                // under it get the section name as prefix, for example Global.key.
                string prefix = "";

                while (readerSub.Read())
                {
                    // Each non-Item element sets the prefix for the Item elements that follow it:
                    // <Form><MainForm><Item key="btnOk" value="OK"/></MainForm></Form> adds
                    // MainForm.btnOk mapped to OK. A repeated key makes Add throw, and the catch
                    // ends this section, keeping the entries added so far.
                    if (readerSub.NodeType == XmlNodeType.Element)
                        if (readerSub.Name.Equals("Item"))
                            dic.Add(prefix + ItemSeparator + readerSub.GetAttribute("key"), readerSub.GetAttribute("value"));
                        else
                            prefix = readerSub.Name;
                }

            }
            catch (Exception) { }
        }
        #endregion





        #region 加载语言到控件
        /// <summary>
        /// Set a control's strings
        /// </summary>
        /// <param name="control"></param>
        /// <param name="formName"></param>
        /// <param name="dict"></param>
        public static void SetControlsLanguage(Control control, string formName, Dictionary<string, string> dict)
        {
            // Walks every descendant control depth first. The key is formName.ControlName, so
            // controls are matched by Name, not by position.
            foreach (Control ctrl in control.Controls)
            {
                // TreeView nodes and ComboBox items are always looked up in FormLang, whichever
                // dictionary was passed in.
                if (ctrl is TreeView)
                {
                    SetTreeViewLanguage((ctrl as TreeView).Nodes, formName);
                }
                else if (ctrl is ComboBox)
                {
                    SetComBoBoxItemsLanguage(ctrl as ComboBox, formName);
                }
                else
                {
                    string str = "";

                    if (dict.TryGetValue(formName + ItemSeparator + ctrl.Name, out str))
                    {
                        // For a control whose Name contains tabControl, the value is a comma list
                        // of page titles: General,Advanced sets page 0 to General and page 1 to
                        // Advanced. A list with more parts than pages throws
                        // ArgumentOutOfRangeException, which is not caught here.
                        if (ctrl.Name.Contains("tabControl"))
                        {
                            string[] nameAry = str.Split(',');
                            for (int i = 0; i < nameAry.Length; i++)
                            {
                                TabControl tcl = (TabControl)ctrl;

                                tcl.TabPages[i].Text = nameAry[i];
                            }
                        }
                        // The whole unsplit value is also assigned to Text, including for the tab
                        // control.
                        ctrl.Text = str;
                    }
                }
                // Also runs for TreeView, ComboBox and tab controls, so tab pages can be matched
                // by their own names too.
                if (ctrl.HasChildren)
                    SetControlsLanguage(ctrl, formName, dict);
            }
        }



        /// <summary>
        /// Set TreeView language
        /// </summary>
        /// <param name="tns"></param>
        /// <param name="formName"></param>
        public static void SetTreeViewLanguage(TreeNodeCollection tns, string formName)
        {
            foreach (TreeNode tn in tns)
            {
                string str = "";
                // Nodes are matched by Tag, not by Name or Text. A node with a null Tag yields the
                // key formName followed by the separator and nothing after it.
                if (FormLang.TryGetValue(formName + ItemSeparator + tn.Tag, out str))
                    tn.Text = str;
                if (tn.Nodes.Count > 0)
                {
                    SetTreeViewLanguage(tn.Nodes, formName);
                }
            }
        }

        /// <summary>
        /// Set comboBox items language
        /// </summary>
        /// <param name="cbx"></param>
        /// <param name="formName"></param>
        public static void SetComBoBoxItemsLanguage(ComboBox cbx, string formName)
        {
            for (var i = 0; i < cbx.Items.Count; i++)
            {
                string str;
                // Keys are the ComboBox name with the item index appended and no separator, so
                // item 0 of cbxUnit on MainForm uses MainForm.cbxUnit0. Items without an entry
                // keep their current value, and a matched item becomes a string.
                if (FormLang.TryGetValue(formName + ItemSeparator + cbx.Name + i.ToString(), out str))
                    cbx.Items[i] = str;
            }
        }

        /// <summary>
        /// Refresh form language
        /// 更新窗体语言
        /// </summary>
        /// <param name="form"></param>
        public static void RefreshFormLanguage(Form form)
        {
            string str = "";
            // The title key uses the form name twice, for example MainForm.MainForm.
            if (FormLang.TryGetValue(form.Name + ItemSeparator + form.Name, out str))
            {
                form.Text = str;
            }

            SetControlsLanguage(form, form.Name, FormLang);
        }

        /// <summary>
        /// Refresh Dialog language
        /// </summary>
        /// <param name="form"></param>
        public static void RefreshDialogLanguage(Form form)
        {
            string str = "";
            // Works like RefreshFormLanguage but reads the title and controls from Dialog; trees
            // and combo boxes inside still read FormLang.
            if (Dialog.TryGetValue(form.Name + ItemSeparator + form.Name, out str))
            {
                form.Text = str;
            }

            SetControlsLanguage(form, form.Name, Dialog);
        }

        /// <summary>
        /// Refresh the menu strings.
        /// 更新菜单
        /// </summary>
        /// <param name="formmenu"></param>
        public static void RefreshMenuLanguage(MenuStrip formmenu)
        {

            // Every top-level item must be a ToolStripMenuItem, because foreach casts each one and
            // throws otherwise. Keys at all three levels use the top-level item's Tag as the
            // group: with Tag File, names mnuFile and mnuOpen give File.mnuFile and File.mnuOpen.
            // Items below the third level, and items of other types such as separators, are left
            // unchanged.
            foreach (ToolStripMenuItem tsp in formmenu.Items)
            {
                string str = "";
                if (Menu.TryGetValue(tsp.Tag + ItemSeparator + tsp.Name, out str))
                    tsp.Text = str;

                foreach (ToolStripItem ts in tsp.DropDownItems)
                {
                    if (ts is ToolStripMenuItem)
                    {
                        string itemText = "";
                        if (Menu.TryGetValue(tsp.Tag + ItemSeparator + ts.Name, out itemText))
                            ts.Text = itemText;
                        foreach (ToolStripItem subItem in (ts as ToolStripMenuItem).DropDownItems)
                        {
                            if (subItem is ToolStripMenuItem)
                            {
                                string subItemText = "";
                                if (Menu.TryGetValue(tsp.Tag + ItemSeparator + subItem.Name, out subItemText))
                                    subItem.Text = subItemText;
                            }

                        }

                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Refresh the toolbar button strings.
        /// 更新工具条
        /// </summary>
        /// <param name="toolbar"></param>
        public static void RefreshToolbarLanguage(ToolStrip toolbar)
        {
            foreach (ToolStripItem trl in toolbar.Items)
            {
                string str = "";
                // The group is the strip's Tag, so all buttons on one toolbar share it, and the
                // same text also becomes the tooltip.
                if (Toolbar.TryGetValue(toolbar.Tag + ItemSeparator + trl.Name, out str))
                {
                    trl.Text = str;
                    trl.ToolTipText = str;
                }

            }
        }

        /// <summary>
        /// A ContextMenuStrip argument binds to this more specific overload. Only its top-level
        /// items are translated, with keys of the form StripTag.ItemName looked up in Toolbar.
        /// </summary>
        public static void RefreshToolbarLanguage(ContextMenuStrip contextMenuStrip)
        {
            foreach (ToolStripItem trl in contextMenuStrip.Items)
            {
                string str = "";
                if (Toolbar.TryGetValue(contextMenuStrip.Tag + ItemSeparator + trl.Name, out str))
                {
                    trl.Text = str;
                    trl.ToolTipText = str;
                }

            }
        }
        #region [Public Function]
        /// <summary>
        /// Returns the entry for key, or an empty string when the key is absent.
        /// </summary>
        private static string GetText(string key, Dictionary<string, string> dict)
        {
            string str = "";
            string _str = "";
            if (dict.TryGetValue(key, out _str))
                str = _str;
            return str;
        }
        #endregion
    }


}
