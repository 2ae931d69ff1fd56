using System.Windows.Forms;
using PluginInterface;

namespace SBDataMap
{
    /// <summary>
    /// The plug-in's start: the class that a host creates. It hands the host the control to show.
    /// </summary>
    public class SBDataMapPlugin : IPlugin
    {
        private ctlMain mainInterface = new ctlMain();

        public IPluginHost Host
        {
            get { return mainInterface.PluginHost; }
            set
            {
                mainInterface.Plugin = this;
                mainInterface.PluginHost = value;
            }
        }

        public UserControl MainInterface
        {
            get { return mainInterface; }
        }
    }
}
