/*
 * Tests that a loaded language file sets the texts of real Windows Forms controls. Form and dialog
 * sections are keyed by the form's Name, controls inside them by their Name, tree nodes by their
 * Tag, and menus and toolbars by a Tag on the strip or on the top item. Each test calls Load
 * itself instead of relying on an earlier test, since the order tests run in is not fixed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultiLingual.Tests
{
    /// <summary>
    /// Localization.Load and the Refresh calls on real controls (they need an X display: run under Xvfb).
    /// </summary>
    public class LocalizationTests
    {
        /// <summary>
        /// Language files are looked up in this folder; the second test writes its own file here
        /// for Load to find.
        /// </summary>
        private static readonly string LangFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang");

        [Fact]
        public void Load_ThenRefreshFormLanguage_SetsTitleControlsAndComboBoxItems()
        {
            // Global entries are read by a section-qualified key, such as Global.AppName.
            Assert.True(Localization.Load("zh-CN"));
            Assert.True(Localization.HasLang);
            Assert.Equal("HMark 标签", Localization.Global["Global.AppName"]);

            // The button sits inside a panel, so the assertion on its text shows that the refresh
            // reaches nested controls.
            var button = new Button { Name = "btnPrint" };
            var panel = new Panel();
            panel.Controls.Add(button);
            // The combo box is matched by Name, and its two items are replaced in order by the
            // translated list.
            var combo = new ComboBox { Name = "cbxUnit" };
            combo.Items.AddRange(new object[] { "mm", "inch" });
            var form = new Form { Name = "MainForm" };
            form.Controls.Add(panel);
            form.Controls.Add(combo);

            Localization.RefreshFormLanguage(form);

            Assert.Equal("HMark 标签设计", form.Text);
            Assert.Equal("打印", button.Text);
            Assert.Equal(new object[] { "毫米", "英寸" }, combo.Items.Cast<object>());
        }

        [Fact]
        public void RefreshFormLanguage_NamesTreeNodesByTagAndTabPagesFromOneValue()
        {
            // A minimal file: a Resource root with its language, empty Menu and Toolbar sections,
            // and a Form section holding one TreeForm group; the tab control's value lists its
            // page titles separated by a comma.
            File.WriteAllText(Path.Combine(LangFolder, "xx-XX.xml"),
                "<Resource language=\"xx-XX\"><Menu/><Toolbar/><Form><TreeForm>" +
                "<Item key=\"root\" value=\"Labels\"/><Item key=\"child\" value=\"Barcode\"/>" +
                "<Item key=\"tabControl1\" value=\"General,Advanced\"/></TreeForm></Form></Resource>");
            Assert.True(Localization.Load("xx-XX"));

            // Tree nodes carry their key in Tag, since no Name is set on them; the child is nested
            // to show that the lookup goes below the root.
            var child = new TreeNode("c") { Tag = "child" };
            var root = new TreeNode("r", new[] { child }) { Tag = "root" };
            var tree = new TreeView { Name = "tree" };
            tree.Nodes.Add(root);
            var tabs = new TabControl { Name = "tabControl1" };
            tabs.TabPages.Add("a");
            tabs.TabPages.Add("b");
            var form = new Form { Name = "TreeForm" };
            form.Controls.Add(tree);
            form.Controls.Add(tabs);

            Localization.RefreshFormLanguage(form);

            Assert.Equal("Labels", root.Text);
            Assert.Equal("Barcode", child.Text);
            // General,Advanced split at the comma gives page 0 General and page 1 Advanced, in
            // page order.
            Assert.Equal("General", tabs.TabPages[0].Text);
            Assert.Equal("Advanced", tabs.TabPages[1].Text);
        }

        [Fact]
        public void RefreshDialogLanguage_SetsTitleAndControlsFromTheDialogSection()
        {
            Assert.True(Localization.Load("en-US"));
            var ok = new Button { Name = "btnOK" };
            var dialog = new Form { Name = "SettingsDialog" };
            dialog.Controls.Add(ok);

            // Dialogs use their own section, keyed by the dialog's Name SettingsDialog, for both
            // the title and the controls.
            Localization.RefreshDialogLanguage(dialog);

            Assert.Equal("Settings", dialog.Text);
            Assert.Equal("OK", ok.Text);
        }

        [Fact]
        public void RefreshMenuLanguage_SetsTopAndDropDownItemsByTheTopItemsTag()
        {
            Assert.True(Localization.Load("en-US"));
            var newItem = new ToolStripMenuItem { Name = "newMenuItem" };
            var file = new ToolStripMenuItem { Name = "fileMenuItem", Tag = "MainMenu" };
            // A separator comes before the item, so the refresh must step over a non-menu entry in
            // the drop-down list.
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(newItem);
            var menu = new MenuStrip();
            menu.Items.Add(file);

            Localization.RefreshMenuLanguage(menu);

            // The ampersand marks the access key in Windows Forms menu text.
            Assert.Equal("&File", file.Text);
            Assert.Equal("New", newItem.Text);
        }

        [Fact]
        public void RefreshToolbarLanguage_SetsTextAndToolTipOfToolStripAndContextMenu()
        {
            Assert.True(Localization.Load("en-US"));
            var button = new ToolStripButton { Name = "saveToolButton" };
            var toolbar = new ToolStrip { Tag = "MainToolbar" };
            toolbar.Items.Add(button);
            var item = new ToolStripMenuItem { Name = "newToolButton" };
            // ContextMenuStrip is itself a ToolStrip, so the same call serves it, keyed by the
            // same Tag.
            var context = new ContextMenuStrip { Tag = "MainToolbar" };
            context.Items.Add(item);

            Localization.RefreshToolbarLanguage(toolbar);
            Localization.RefreshToolbarLanguage(context);

            Assert.Equal("Save", button.Text);
            // The tooltip is expected to carry the same text as the label.
            Assert.Equal("Save", button.ToolTipText);
            Assert.Equal("New label", item.Text);
            Assert.Equal("New label", item.ToolTipText);
        }

        [Fact]
        public void Load_OfALanguageWithoutFile_ReturnsFalseAndLogsIt()
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt");
            // Deleting the log first means the check sees only this Load's entry; SimpleLog
            // appends to Log.txt in the base directory.
            File.Delete(log);

            Assert.False(Localization.Load("fr-FR"));
            // HasLang must read false after the failed load, even if an earlier test loaded a
            // language.
            Assert.False(Localization.HasLang);
            Assert.Contains("fr-FR.xml", File.ReadAllText(log));
        }
    }
}
