// Stand-in for the host program's plug-in contract. The battery-tool host that loads this
// plug-in is not rebuilt here; this holds only the members that the plug-in's start and the
// example host (examples/Host) use.
using System.Windows.Forms;

namespace PluginInterface
{
    /// <summary>
    /// What the host sees of a plug-in: it hands the plug-in itself and shows its control.
    /// </summary>
    public interface IPlugin
    {
        IPluginHost Host { get; set; }
        UserControl MainInterface { get; }
    }

    /// <summary>
    /// The host program, as a plug-in knows it.
    /// </summary>
    public interface IPluginHost
    {
    }
}
