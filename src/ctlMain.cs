/*
 * Lets the user build a command map by double-clicking parameters from a cell list or a system
 * list into a destination list, then saves that map as a text file or loads it back. LoadResources
 * fills the two source lists for the selected device type. Each double-click appends a row whose
 * command code is its position plus 0x3C, up to maxCnt rows. SaveFile writes header values and one
 * 16-bit number per row. LoadFile reads those values back, selects the device radio button, which
 * reloads the lists, and replays the entries through FindParameter, which simulates the same
 * double-clicks.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PluginInterface;

namespace SBDataMap
{
    /// <summary>
    /// bqTool Model
    /// </summary>
    public partial class ctlMain : UserControl
    {
        #region SBD Nested Class

        // Size of SBDMap packet
        internal class SbdHeader
        {
            private string appTitle = "bqWizard";
            private string appVersion = "3.0";
            private int fileCount = 1;
            private int fileNumber = 39; // SBDMap
            private int fileChunk = 2;
            /// <summary>
            /// Recomputed by SaveFile as two bytes per entry plus two for the count, so 3 entries
            /// give 8.
            /// </summary>
            private int fileSize = 0; // Changes with number of items
            private string fileName = "SBDMap";
            private string device = "bq78PL114S12";
            private string comments;

            public SbdHeader()
            {
            }

            #region Properties

            internal string AppTitle
            {
                get { return appTitle; }
                set { appTitle = value; }
            }
            internal string AppVersion
            {
                get { return appVersion; }
                set { appVersion = value; }
            }
            internal int FileCount
            {
                get { return fileCount; }
                set { fileCount = value; }
            }
            internal int FileNumber
            {
                get { return fileNumber; }
                set { fileNumber = value; }
            }
            internal int FileChunk
            {
                get { return fileChunk; }
                set { fileChunk = value; }
            }
            internal int FileSize
            {
                get { return fileSize; }
                set { fileSize = value; }
            }
            internal string FileName
            {
                get { return fileName; }
                set { fileName = value; }
            }
            internal string Device
            {
                get { return device; }
                set { device = value; }
            }
            internal string Comments
            {
                get { return comments; }
                set { comments = value; }
            }
            #endregion

            #region SBDMap

            // Command addresses start at 0x3c = 60
            internal byte[] FileData;    

            #endregion
        }
        #endregion

        #region Constants
        /// <summary>
        /// Row limits per device: 16 rows run from 0x3C (60) to 0x3C + 15 = 0x4B, and 29 rows run
        /// to 0x3C + 28 = 0x58, matching the text each radio handler puts in lblMaxParams.
        /// </summary>
        private const int SZ_S12 = 16;
        private const int SZ_116 = 29;
        #endregion

        #region Private Members
        /// <summary>
        /// none is used only by LoadFile, to detect a file whose comment lines name no known
        /// device; the other members' names are matched as text against those lines.
        /// </summary>
        private enum DeviceTypes
        {
            none=-1,
            bq78PL114S12,
            bq78PL116
        }
        /// <summary>
        /// Starts at SZ_S12 because activeDevice starts as the first device and rbS12 is checked by
        /// the designer; the radio handlers keep the two in step.
        /// </summary>
        private int maxCnt = SZ_S12;                                                 // Maximum number of SBD commands
        private DeviceTypes activeDevice=DeviceTypes.bq78PL114S12;
        private ResourceLoader rl = null;     // Handles resources
        private SbdHeader header = new SbdHeader();
        #endregion

        IPlugin plugin = null;
        IPluginHost pluginHost = null;

        #region Constructors
        public ctlMain()
        {
            // The designer sets rbS12.Checked before it attaches CheckedChanged, so no handler
            // runs during initialization and the lists must be filled here explicitly.
            InitializeComponent();
            LoadResources((int)activeDevice);
        }
        #endregion

        #region Public Members
        public IPlugin Plugin
        {
            get { return plugin; }
            set { plugin = value; }
        }
        public IPluginHost PluginHost
        {
             get { return pluginHost; }
             set { pluginHost = value; }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Clears all three list views and rebuilds both source lists, so any mapping already in
        /// lvParametersDest is discarded; btnReset and each device radio button rely on this.
        /// </summary>
        private void LoadResources( int deviceType )
        {
            // Kept in step here so the header names the device whose parameters are being listed.
            header.Device = activeDevice.ToString();
            lvParametersDest.Items.Clear();
            lvParametersSrc.Items.Clear();
            lvCellParameterSrc.Items.Clear();
            lvCellParameterSrc.Groups.Clear();

            ListViewGroup lvGroup = null;
            ListViewItem item = null;
            int i;
            ParameterCollection cellParam;

            rl = new ResourceLoader();
            rl.LoadParameterResources(deviceType);

            foreach (Parameter parameter in rl.DevicesParameterCol[0])        // indexed by device type
            {
                // System Parameters have a FileID = 4,5,6,8,12
                if (    parameter.FileID == 4 || 
                        parameter.FileID == 5 || 
                        parameter.FileID == 6 || 
                        parameter.FileID == 8 || 
                        parameter.FileID == 12)
                {
                    // Image index 1 marks the item as available; the double-click handlers change
                    // it to 2 once it has been added to the map.
                    item = new ListViewItem(parameter.Name, 1);
                    item.Tag = string.Format("{0}|{1}", parameter.FileID, parameter.Element);    // Contains FileID and Element
                    lvParametersSrc.Items.Add(item);
                }
            }

            // Cell Parameters
            for ( i = 0; i < rl.DevicesCellParameterCol[0].Length; i++ )
            {
                // Groups are numbered from 1 for display, so i = 0 gives "Cell 1"; the header text
                // is later copied into the Type column of the map.
                lvGroup = new ListViewGroup("Cell " + Convert.ToString(i + 1));
                lvGroup.Tag = i;                // Changes by cell selected later
                lvCellParameterSrc.Groups.Add(lvGroup);

                cellParam = rl.DevicesCellParameterCol[0][i];     // indexed by cell number
                foreach (Parameter parameter in cellParam)
                {
                    // Cell Parameters have a FileID = 4,5,6,8,12
                    if (    parameter.FileID == 4 ||
                            parameter.FileID == 5 ||
                            parameter.FileID == 6 ||
                            parameter.FileID == 8 ||
                            parameter.FileID == 12)
                    {
                        item = new ListViewItem(parameter.Name, 1, lvGroup);
                        item.Tag = string.Format("{0}|{1}", parameter.FileID, parameter.Element);    // Contains FileID and Element
                        lvCellParameterSrc.Items.Add(item);
                    }
                }
            }
        }
        /// <summary>
        /// Removes every whitespace character, including spaces inside a value, so "5\t# Number of
        /// entries" becomes "5#Numberofentries" before the '#' part is cut off.
        /// </summary>
        private string RemoveWhiteSpace(string input)
        {
            StringBuilder builder = new StringBuilder(input.Length);
            foreach (char c in input)
                if (!Char.IsWhiteSpace(c)) builder.Append(c);
            return builder.ToString();
        }
        /// <summary>
        /// Returns true when an item tagged "file|element" exists, after adding it to the map
        /// through the matching double-click handler; the cell list is searched before the system
        /// list, so if both hold the same tag the cell item wins. If that item was already added
        /// the handler adds nothing, yet true is still returned.
        /// </summary>
        private bool FindParameter( int file, int element )
        {
            int i;
            string srch = string.Format("{0}|{1}", file, element);

            for (i = 0; i < lvCellParameterSrc.Items.Count; i++)
            {
                if ( srch.Trim() == lvCellParameterSrc.Items[i].Tag.ToString().Trim())
                {
                    // The handlers act on FocusedItem, so the match must be focused before the
                    // handler is called with a null sender.
                    lvCellParameterSrc.Items[i].Focused = true;
                    lvCellParameterSrc_DoubleClick(null, new EventArgs());
                    return( true );
                }
            }
            for (i = 0; i < lvParametersSrc.Items.Count; i++)
            {
                if (srch.Trim() == lvParametersSrc.Items[i].Tag.ToString().Trim())
                {
                    lvParametersSrc.Items[i].Focused = true;
                    lvParametersSrc_DoubleClick(null, new EventArgs());
                    return ( true );
                }
            }

            return( false );
        }
        /// <summary>
        /// Returns true only if the header parses, a device name is found in a '#' line and every
        /// entry is found; any exception, such as more entry lines than FileData has room for,
        /// returns false. An early false can leave the lists partly rebuilt.
        /// </summary>
        private bool LoadFile(string filename)
        {
            if (!string.IsNullOrEmpty(filename) )
            {
                DeviceTypes devType = DeviceTypes.none;
                string sTmp, line;
                bool tryOk;
                line = string.Empty;
                sTmp = string.Empty;
                // Collects the raw text of every line; nothing in the shown code reads it back.
                string comments = string.Empty;
                
                try
                {
                    int inputLine = 0;
                    int i = 0;
                    double ver;     int ver2;    short shortTmp;

                    // File.OpenText throws for a missing or unreadable file, and the catch below
                    // turns that into false.
                    using (StreamReader sr = File.OpenText(filename))              // Exception may be thrown
                    {
                        while (!sr.EndOfStream)
                        {
                            sTmp = sr.ReadLine();

                            // Comments accumulates the untrimmed line; all parsing below uses the
                            // whitespace-free copy.
                            comments += sTmp;
                            line = RemoveWhiteSpace(sTmp);       // Remove all blank lines, line feeds, carriage returns

                            // Strip off comment notations
                            int iPos = line.IndexOf("#");
                            // Only lines containing '#' are searched for a device name, so the "#
                            // Device:" line that SaveFile writes sets devType; a later matching
                            // comment overwrites an earlier one.
                            if (iPos != -1)
                            {
                                // Get Device type
                                if (line.Contains(DeviceTypes.bq78PL114S12.ToString()))
                                    devType = DeviceTypes.bq78PL114S12;
                                else if (line.Contains(DeviceTypes.bq78PL116.ToString()))
                                    devType = DeviceTypes.bq78PL116;

                                // Removing from '#' onward leaves the value on lines such as
                                // "3#Numberofentries", and an empty string on pure comment lines,
                                // which the next check skips.
                                line = line.Remove(iPos);
                            }
                            if (line == String.Empty)
                                continue;

                            // inputLine counts non-empty values, so cases 0 to 6 read the header
                            // values in the order SaveFile writes them, and every later value is
                            // entry data.
                            switch (inputLine)
                            {
                                case 0:
                                    // The whitespace-free value must equal this literal exactly,
                                    // or the file is rejected before anything else is read.
                                    if (line != "bqWizard")
                                        return false;
                                    inputLine++;
                                    header.AppTitle = line;
                                    break;

                                case 1:
                                    tryOk = double.TryParse(line, out ver);
                                    if (!tryOk)
                                        return false;
                                    // Parsing as double and formatting again normalizes the text,
                                    // so "3.0" is stored as "3".
                                    header.AppVersion = ver.ToString();
                                    inputLine++;
                                    break;

                                case 2:
                                    tryOk = int.TryParse(line, out ver2);
                                    if (!tryOk)
                                        return false;
                                    header.FileCount = ver2;
                                    inputLine++;
                                    break;

                                case 3:
                                    tryOk = short.TryParse(line, out shortTmp);
                                    if (!tryOk)
                                        return false;
                                    header.FileNumber = shortTmp;
                                    inputLine++;
                                    break;

                                case 4:
                                    header.FileName = line;
                                    inputLine++;
                                    break;

                                case 5:
                                    tryOk = short.TryParse(line, out shortTmp);
                                    if (!tryOk)
                                        return false;
                                    header.FileChunk = shortTmp;
                                    inputLine++;
                                    break;

                                case 6:
                                    tryOk = short.TryParse(line, out shortTmp);
                                    if (!tryOk)
                                        return false;
                                    header.FileSize = shortTmp;
                                    // The array length comes from FileSize, so it must have room
                                    // for the count plus two bytes per entry.
                                    header.FileData = new byte[shortTmp];       // Fill this array next
                                    inputLine++;
                                    break;
                                default:
                                    ushort data; 

                                    // Each data value is split little-endian into two bytes; 516
                                    // becomes 4 at the even index and 2 at the odd one, and the
                                    // first value is the entry count.
                                    tryOk = ushort.TryParse(line, out data);
                                    if (!tryOk)     return false;
                                    header.FileData[i*2] = (byte)(data & 0xff);
                                    header.FileData[(i++*2)+1] = (byte)(data >> 8);
                                    break;
                            }
                        }
                    }

                    if ( devType == DeviceTypes.none )
                    {
                        MessageBox.Show("Cannot determine target device. This file is missing information","File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return( false );
                    }
                    // Each radio button is cleared first so that setting it true afterwards raises
                    // CheckedChanged even if it was already checked; that handler runs
                    // LoadResources and empties the map before the entries are replayed.
                    activeDevice = devType;
                    rbS12.Checked = false;
                    rb116.Checked = false;
                    rbCell.Checked = false;
                    rbSystem.Checked = false;
                    // Raises rbCell_CheckedChanged, which brings the cell list to the front.
                    rbCell.Checked = true;
                    switch (activeDevice)
                    {
                        case DeviceTypes.bq78PL114S12:
                            rbS12.Checked = true;
                            break;
                        case DeviceTypes.bq78PL116:
                            rb116.Checked = true;
                            break;
                    }


                    // File Data has been loaded
                    int numSBD = (header.FileData[1] << 8) + header.FileData[0];
                    for (i = 1; i < (numSBD+1); i++)
                    {
                        // The low byte is passed as the file ID and the high byte as the element,
                        // reversing SaveFile's element * 256 + file.
                        if ( !FindParameter(header.FileData[2*i], header.FileData[2*i+1]) )
                        {
                            return false;
                        }
                    }
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false without writing anything when the map is empty; otherwise builds the whole
        /// text first and writes it in one call, returning false if anything throws.
        /// </summary>
        private bool SaveFile(string filename)
        {
            if (lvParametersDest.Items.Count >= 1)
            {
                try
                {
                    // Update Header
                    header.FileSize = (lvParametersDest.Items.Count * 2) + 2; // 2 bytes per parameter and 2 bytes for number of SBD's
                    header.Device = activeDevice.ToString();

                    StringBuilder sw = new StringBuilder();

                    // Add header
                    sw.Append("# =============================================\r\n");
                    sw.Append("# SBData Mapping File\r\n");
                    sw.Append(string.Format("# Filename: {0}\r\n", Path.GetFileName(filename)));
                    sw.Append(string.Format("# Created: {0}\r\n", DateTime.Now));
                    sw.Append(string.Format("# Device: {0}\r\n", header.Device));
                    sw.Append("# =============================================\r\n");
                    // These seven values must stay in this order, because LoadFile's switch maps
                    // cases 0 to 6 to them by position.
                    sw.Append(string.Format("{0}\r\n", header.AppTitle));
                    sw.Append(string.Format("{0}\r\n", header.AppVersion));
                    sw.Append(string.Format("{0}\r\n", header.FileCount));
                    sw.Append(string.Format("{0}\r\n", header.FileNumber));
                    sw.Append(string.Format("{0}\r\n", header.FileName));
                    sw.Append(string.Format("{0}\r\n", header.FileChunk));
                    sw.Append(string.Format("{0}\r\n", header.FileSize));
                    sw.Append("# =============================================\r\n");
                    // Written as the first data value, which LoadFile stores in FileData[0..1] as
                    // numSBD.
                    sw.Append(string.Format("{0}\t# Number of entries\r\n", lvParametersDest.Items.Count));

                    // Write entries...
                    for (int i = 0; i < lvParametersDest.Items.Count; i++)
                    {
                        string[] s = lvParametersDest.Items[i].Tag.ToString().Split(new Char[] {'|'});
                        // The tag "file|element" is packed as element * 256 + file, so "4|2" is
                        // written as 516; LoadFile splits it back into the low and high bytes.
                        int t = (Convert.ToInt32(s[1]) * 256) + Convert.ToInt32(s[0]);
                        // SubItems[1] holds the parameter name and SubItems[2] the type, matching
                        // the columns the double-click handlers fill.
                        sw.Append(string.Format("{0}\t# SBD[{1}]\tType[{2}]\tParam[{3}]\r\n", t, lvParametersDest.Items[i].Text,
                            lvParametersDest.Items[i].SubItems[2].Text, lvParametersDest.Items[i].SubItems[1].Text));
                    }

                    // Save the file
                    using (StreamWriter writer = File.CreateText(filename))
                    {
                        writer.Write(sw.ToString());
                    }
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        #endregion

        #region Events / Delegates

        /// <summary>
        /// CheckedChanged also fires when the button is cleared, so only the newly checked button
        /// reloads; the map is emptied on each device change.
        /// </summary>
        private void rbS12_CheckedChanged(object sender, EventArgs e)
        {
            if (rbS12.Checked)
            {
                lblMaxParams.Text = "Cmds 0x3C - 0x4B";
                maxCnt = SZ_S12;
                activeDevice = DeviceTypes.bq78PL114S12;
                LoadResources((int)activeDevice);
            }
        }

        private void rb116_CheckedChanged(object sender, EventArgs e)
        {
            if (rb116.Checked)
            {
                lblMaxParams.Text = "Cmds 0x3C - 0x58";
                maxCnt = SZ_116;
                activeDevice = DeviceTypes.bq78PL116;
                LoadResources((int)activeDevice);
            }
        }

        private void rbCell_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCell.Checked)
            {
                // Both source lists share one location and size, so bringing one to the front is
                // how the other is hidden.
                lvCellParameterSrc.BringToFront();
            }
        }

        private void rbSystem_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSystem.Checked)
            {
                lvParametersSrc.BringToFront();
            }
        }

        /// <summary>
        /// Adds the focused cell parameter once, unless the map already has maxCnt rows; image
        /// index 2 marks it as added, which blocks duplicates until LoadResources rebuilds the
        /// lists.
        /// </summary>
        private void lvCellParameterSrc_DoubleClick(object sender, EventArgs e)
        {
            if (lvCellParameterSrc.FocusedItem.ImageIndex != 2 && lvParametersDest.Items.Count < maxCnt)
            {
                lvCellParameterSrc.FocusedItem.ImageIndex = 2;
                // The command code is the row position plus 60 (0x3C), so the third row, added
                // when the count is 2, gets 62 and is shown as "0x3E".
                int hx = (lvParametersDest.Items.Count ) + 60;
                string[] s = new string[] { 
                    string.Format("0x{0}", hx.ToString("X2")), 
                    lvCellParameterSrc.FocusedItem.Text,
                    lvCellParameterSrc.FocusedItem.Group.Header};
                ListViewItem t = new ListViewItem( s );
                // Copying the "file|element" tag is what lets SaveFile write the entry and
                // FindParameter match it later.
                t.Tag = lvCellParameterSrc.FocusedItem.Tag;
                lvParametersDest.Items.Add(t);
            }
        }

        /// <summary>
        /// Same as the cell handler, but the Type column is always "System" instead of a cell group
        /// header.
        /// </summary>
        private void lvParametersSrc_DoubleClick(object sender, EventArgs e)
        {
            if (lvParametersSrc.FocusedItem.ImageIndex != 2 && lvParametersDest.Items.Count < maxCnt)
            {
                lvParametersSrc.FocusedItem.ImageIndex = 2;
                int hx = lvParametersDest.Items.Count + 60;
                string[] s = new string[] { 
                    string.Format("0x{0}", hx.ToString("X2")),
                    lvParametersSrc.FocusedItem.Text,
                    "System"};
                ListViewItem t = new ListViewItem( s );
                t.Tag = lvParametersSrc.FocusedItem.Tag;
                lvParametersDest.Items.Add(t);
            }
        }
        #endregion

        /// <summary>
        /// Reloads the current device's lists, which empties the map and marks every source
        /// parameter available again.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            LoadResources((int)activeDevice);
        }

        /// <summary>
        /// Shows an error box for any failure LoadFile reports; a missing device name also raises
        /// LoadFile's own message first, so two boxes appear.
        /// </summary>
        public void LoadMap()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.DefaultExt = "sbd";
            openFileDialog1.AddExtension = true;
            openFileDialog1.Filter = "SBData Mapping Files (*.sbd)|*.sbd";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!LoadFile(openFileDialog1.FileName))
                {
                    MessageBox.Show("An error has occurred while loading the SBData mapping file.", "Pack Configuration File", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Reports success or failure; an empty map is reported as an error because SaveFile
        /// returns false for it.
        /// </summary>
        public void SaveMap()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = "sbd";
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Filter = "SBData Mapping Files (*.sbd)|*.sbd";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (SaveFile(saveFileDialog1.FileName))
                {
                    MessageBox.Show("SBData mapping has been created!", "SBData Mapping File", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("An error has occurred while creating the SBData mapping file.", "SBData Mapping File",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
