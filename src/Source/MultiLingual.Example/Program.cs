/*
 * Picks a language, loads its file, builds a small main form whose control Names and menu and
 * toolbar Tags act as lookup keys, localizes it, prints the resulting texts to the console and
 * shows it. Load must succeed first, because every later step depends on the loaded language.
 */
using System;
using System.Windows.Forms;

namespace MultiLingual.Example
{
    /// <summary>
    /// Example: starts the library as the label program does, localizes one small main form and shows it.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // An explicit argument such as zh-CN wins; with no arguments the saved default
            // language is used.
            string lang = args.Length > 0 ? args[0] : Default.ReadDefaultLanguage();
            // A language with no file ends the program with exit code 1 before any form is built.
            if (!Localization.Load(lang))
            {
                Console.WriteLine("Language " + lang + " has no file.");
                return 1;
            }
            // PublicLanguage must be filled here because the status label takes
            // _InitializationComplete from it further down.
            PublicLanguage.GetXMLValue(lang);
            NavigationHelper.GetNavigationXMLValue();

            // The top item's Tag, not its Name, chooses the menu section that its drop-down items
            // are looked up in.
            var fileMenuItem = new ToolStripMenuItem { Name = "fileMenuItem", Tag = "MainMenu" };
            fileMenuItem.DropDownItems.Add(new ToolStripMenuItem { Name = "newMenuItem" });
            fileMenuItem.DropDownItems.Add(new ToolStripMenuItem { Name = "exitMenuItem" });
            var menu = new MenuStrip();
            menu.Items.Add(fileMenuItem);

            var toolbar = new ToolStrip { Tag = "MainToolbar" };
            toolbar.Items.Add(new ToolStripButton { Name = "newToolButton" });
            toolbar.Items.Add(new ToolStripButton { Name = "saveToolButton" });

            var btnPrint = new Button { Name = "btnPrint", Top = 60, Left = 10 };
            var cbxUnit = new ComboBox { Name = "cbxUnit", Top = 60, Left = 100 };
            cbxUnit.Items.AddRange(new object[] { "mm", "inch" });
            var lblStatus = new Label { Name = "lblStatus", Dock = DockStyle.Bottom };

            var form = new Form { Name = "MainForm" };
            form.Controls.AddRange(new Control[] { btnPrint, cbxUnit, lblStatus, toolbar, menu });
            form.MainMenuStrip = menu;

            // The menu and the toolbar each get their own refresh call after the form's.
            Localization.RefreshFormLanguage(form);
            Localization.RefreshMenuLanguage(menu);
            Localization.RefreshToolbarLanguage(toolbar);
            lblStatus.Text = PublicLanguage._InitializationComplete;

            Console.WriteLine(form.Text);
            foreach (ToolStripMenuItem item in menu.Items)
            {
                Console.WriteLine(item.Text);
                foreach (ToolStripItem dropDownItem in item.DropDownItems)
                    Console.WriteLine(dropDownItem.Text);
            }
            foreach (ToolStripItem item in toolbar.Items)
                Console.WriteLine(item.Text);
            Console.WriteLine(btnPrint.Text);
            foreach (object item in cbxUnit.Items)
                Console.WriteLine(item);
            Console.WriteLine(lblStatus.Text);

            // Blocks until the form closes; the exit code is then 0.
            Application.Run(form);
            return 0;
        }
    }
}
