/*
 * Drives ctlMain through the host's MainForm and reaches its private lists, radio buttons, labels,
 * buttons and SaveFile/LoadFile by reflection. Each test gets a new form, which is shown before
 * the control is looked up and disposed afterwards, and the assembly attribute runs the tests one
 * at a time. Parameters are mapped by raising a list's DoubleClick on a focused item. Results are
 * read back from the rows of the mapping list and from files written to temp paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SBDataMap.Tests
{
    /// <summary>
    /// The jobs of ctlMain, with the plug-in started and shown by the example host.
    /// </summary>
    public class JobTests : IDisposable
    {
        private readonly MainForm form = new MainForm();
        /// <summary>
        /// Set in the constructor; Single throws unless the form holds exactly one ctlMain among
        /// its direct children.
        /// </summary>
        private readonly ctlMain control;

        public JobTests()
        {
            form.Show();
            control = form.Controls.OfType<ctlMain>().Single();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// GetField returns null for a misspelled name, so a wrong name fails here with a
        /// NullReferenceException rather than an assertion.
        /// </summary>
        private T Field<T>(string name)
        {
            return (T)typeof(ctlMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        /// <summary>
        /// Returns the private method's boxed result, which callers cast to bool.
        /// </summary>
        private object Call(string name, params object[] args)
        {
            return typeof(ctlMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        }

        private ListView Cells { get { return Field<ListView>("lvCellParameterSrc"); } }
        private ListView Systems { get { return Field<ListView>("lvParametersSrc"); } }
        private ListView Mapping { get { return Field<ListView>("lvParametersDest"); } }

        /// <summary>
        /// PerformClick raises the button's Click, so ctlMain reacts as if the user had picked that
        /// device or parameter type.
        /// </summary>
        private void Choose(string radioButton)
        {
            Field<RadioButton>(radioButton).PerformClick();
        }

        /// <summary>
        /// Focuses the item first, then calls the protected OnDoubleClick on its ListView, so the
        /// list's DoubleClick handlers run for that item without any mouse input.
        /// </summary>
        private static void DoubleClick(ListViewItem item)
        {
            item.Focused = true;
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(item.ListView, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// SubItems[0] is the item's own text, so a row reads as command, name and source, for
        /// example {"0x3C", "Cell Voltage", "Cell 2"}.
        /// </summary>
        private string[] MappedRow(int index)
        {
            return Mapping.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        [Fact]
        public void OpensWithTheDefaultDeviceListed()
        {
            Assert.Same(form, control.PluginHost);
            Assert.True(Field<RadioButton>("rbS12").Checked);
            Assert.Equal(Enumerable.Range(1, 12).Select(i => "Cell " + i), Cells.Groups.Cast<ListViewGroup>().Select(g => g.Header));
            // Twelve cells with six parameters each give 72 rows.
            Assert.Equal(72, Cells.Items.Count);
            Assert.Equal(new[] { "4", "8", "12" }, Systems.Items.Cast<ListViewItem>().Select(i => i.Tag.ToString().Split('|')[0]).Distinct());
        }

        [Fact]
        public void ChoosingADeviceSetsItsCellsAndCommandLimit()
        {
            // The range 0x3C to 0x58 spans 0x58 − 0x3C + 1 = 29 commands, so double-clicking every
            // cell row still fills only 29 rows, and the last is 0x58.
            Choose("rb116");
            Assert.Equal(16, Cells.Groups.Count);
            Assert.Equal("Cmds 0x3C - 0x58", Field<Label>("lblMaxParams").Text);
            foreach (ListViewItem item in Cells.Items)
                DoubleClick(item);
            Assert.Equal(29, Mapping.Items.Count);
            Assert.Equal("0x58", Mapping.Items[28].Text);

            // Switching device empties the mapping, and the range 0x3C to 0x4B caps it at 16 rows.
            Choose("rbS12");
            Assert.Equal(12, Cells.Groups.Count);
            Assert.Equal("Cmds 0x3C - 0x4B", Field<Label>("lblMaxParams").Text);
            Assert.Empty(Mapping.Items);
            foreach (ListViewItem item in Cells.Items)
                DoubleClick(item);
            Assert.Equal(16, Mapping.Items.Count);
        }

        [Fact]
        public void ParameterTypeBringsItsListToTheFront()
        {
            Choose("rbSystem");
            // A lower child index is nearer the front of the z-order.
            Assert.True(control.Controls.GetChildIndex(Systems) < control.Controls.GetChildIndex(Cells));
            Choose("rbCell");
            Assert.True(control.Controls.GetChildIndex(Cells) < control.Controls.GetChildIndex(Systems));
        }

        [Fact]
        public void DoubleClickMapsEachParameterOnceInOrder()
        {
            // Index 6 falls in Cell 2, after Cell 1's six rows. Mapping it a second time is
            // ignored, so two rows remain and the system row takes the next command, 0x3D.
            ListViewItem cell = Cells.Items[6];
            DoubleClick(cell);
            DoubleClick(Systems.Items[0]);
            DoubleClick(cell);

            Assert.Equal(2, Mapping.Items.Count);
            Assert.Equal(new[] { "0x3C", "Cell Voltage", "Cell 2" }, MappedRow(0));
            Assert.Equal(new[] { "0x3D", "Pack Voltage", "System" }, MappedRow(1));
            Assert.Equal(2, cell.ImageIndex);
            Assert.Equal("5|4", Mapping.Items[0].Tag);
        }

        [Fact]
        public void ResetClearsTheMapping()
        {
            DoubleClick(Cells.Items[0]);
            Field<Button>("btnReset").PerformClick();
            Assert.Empty(Mapping.Items);
            Assert.Equal(1, Cells.Items[0].ImageIndex);
        }

        [Theory]
        [InlineData("rb116", "rbS12", "bq78PL116", "15365")]
        [InlineData("rbS12", "rb116", "bq78PL114S12", "11269")]
        public void SavedMappingLoadsBackOnItsDevice(string device, string otherDevice, string deviceName, string lastCellValue)
        {
            string path = Path.GetTempFileName();
            Choose(device);
            DoubleClick(Systems.Items[1]);
            // Count − 6 picks the first row of the last cell.
            DoubleClick(Cells.Items[Cells.Items.Count - 6]);
            string[][] mapped = { MappedRow(0), MappedRow(1) };
            Assert.True((bool)Call("SaveFile", path));

            // Indexes 6 to 12 of the saved lines are fixed header fields and index 14 is the entry
            // count. Each later line holds one entry's value, then a comment with its command,
            // type and parameter.
            string[] lines = File.ReadAllLines(path);
            Assert.Contains("# Device: " + deviceName, lines);
            Assert.Equal(new[] { "bqWizard", "3.0", "1", "39", "SBDMap", "2", "6" }, lines.Skip(6).Take(7));
            Assert.Equal("2\t# Number of entries", lines[14]);
            Assert.StartsWith("260\t# SBD[0x3C]\tType[System]\tParam[Pack Current]", lines[15]);
            Assert.StartsWith(lastCellValue + "\t# SBD[0x3D]", lines[16]);

            // Switching away before loading shows that the file itself restores the device and
            // rebuilds the same rows.
            Choose(otherDevice);
            Assert.True((bool)Call("LoadFile", path));
            Assert.True(Field<RadioButton>(device).Checked);
            Assert.Equal(mapped, new[] { MappedRow(0), MappedRow(1) });
            File.Delete(path);
        }

        [Fact]
        public void LoadRejectsWhatIsNotAMappingFile()
        {
            string path = Path.GetTempFileName();
            string good = "# Device: bq78PL116\r\nbqWizard\r\n3.0\r\n1\r\n39\r\nSBDMap\r\n2\r\n4\r\n1\r\n260\r\n";
            // Each variant breaks one part of a valid file: the tool name, an entry value that is
            // not a number, or the device name, which is left empty.
            foreach (string text in new[] { good.Replace("bqWizard", "bqTool"), good.Replace("260", "x260"), good.Replace("bq78PL116", "") })
            {
                File.WriteAllText(path, text);
                // If LoadFile opens another form and waits on it, this timer closes every open
                // form except the test's own every 200 ms, so the call can return.
                using (Timer closer = new Timer { Interval = 200 })
                {
                    closer.Tick += delegate { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) open.Close(); };
                    closer.Start();
                    Assert.False((bool)Call("LoadFile", path));
                }
            }
            // The unmodified text loads, so each failure above comes from its single change.
            File.WriteAllText(path, good);
            Assert.True((bool)Call("LoadFile", path));
            File.Delete(path);
        }

        [Fact]
        public void EmptyMappingIsNotSaved()
        {
            // Uses a new, unique name, so File.Exists after the call shows that SaveFile wrote
            // nothing.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sbd");
            Assert.False((bool)Call("SaveFile", path));
            Assert.False(File.Exists(path));
        }
    }
}
