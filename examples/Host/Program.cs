// Example host: stands in for the battery-tool host program, which is not rebuilt here. It does
// the host's part and no more: creates the plug-in, hands itself in and shows the plug-in's control.
using System;
using System.Windows.Forms;
using PluginInterface;
using SBDataMap;

namespace Host
{
    public class MainForm : Form, IPluginHost
    {
        public MainForm()
        {
            IPlugin plugin = new SBDataMapPlugin();
            plugin.Host = this;
            ctlMain control = (ctlMain)plugin.MainInterface;
            control.Dock = DockStyle.Fill;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Load Map...", null, delegate { control.LoadMap(); });
            file.DropDownItems.Add("Save Map...", null, delegate { control.SaveMap(); });
            menu.Items.Add(file);

            Text = "SBData Mapping";
            ClientSize = new System.Drawing.Size(790, 560);
            Controls.Add(control);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
