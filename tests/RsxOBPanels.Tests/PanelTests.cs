/*
 * Tests the three crane panels against a device model read from Device.txt beside the test
 * assembly. Each test joins a panel to the device, then checks that the uploaded values, units and
 * choices appear in controls found by name. Other tests check that edits reach the device and that
 * unlinking stops them. The expected values come from the same file, parsed into Lines. Tests are
 * not run in parallel.
 */
using IPAddressControlLib;
using RsxOBCranePanels;
using RsxOBEthernetIPPanel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Xunit;
using Device = DeviceModel.DeviceModel;
using Panel = RsxOBFunctionalPanel.RsxOBFunctionalPanel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RsxOBPanels.Tests
{
    /// <summary>
    /// Each panel is joined as the example joins it: Linker set to a device read from Device.txt,
    /// LinkInterface(true), then the device's Upload().
    /// </summary>
    public class PanelTests
    {
        private static readonly string ParameterFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device.txt");

        /// <summary>
        /// Each row is split on tabs, as the device splits it: [0] board, [1] configuration path,
        /// [2] value, and an optional [3] that holds the ';'-separated choices.
        /// </summary>
        private static readonly string[][] Lines = File.ReadAllLines(ParameterFile).Select(line => line.Split('\t')).ToArray();

        /// <summary>
        /// Maps the parameter name of a Crane path, the part after "PRM#", to the name prefix of
        /// its controls. If a Crane line's parameter is missing here, the lookup throws and the
        /// test fails.
        /// </summary>
        private static readonly Dictionary<string, string> CraneControlPrefixes = new Dictionary<string, string>
        {
            { "RQ_CONF", "RqConf" }, { "ACQ_CBL_CONF", "AcqCblConf" }, { "MIN_LEN", "MinLen" }, { "MAX_LEN", "MaxLen" },
            { "FACTORY_SET", "FactorySet" }, { "VMAX_C", "VMaxC" }, { "FMAX_C", "FMaxC" }, { "2xATV_CRANE", "TwoXAtvCrane" },
            { "VMAX_T", "VMaxT" }, { "FMAX_T", "FMaxT" }, { "SW_STP_LEN_C", "SwStpLenC" }, { "SW_STP_LEN_T", "SwStpLenT" },
        };

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a device freshly read from
        /// the file, with no earlier writes.
        /// </summary>
        private readonly Device device = new Device(ParameterFile);

        [Fact]
        public void CranePanelShowsLabelsUnitsValuesAndChoicesFromTheDevice()
        {
            using (var panel = this.Open(new RsxOBCraneConfigurationPanel()))
            {
                foreach (string[] line in Lines.Where(line => line[0] == "Crane"))
                {
                    // For example, "PRM#MAX_LEN|ATB#Value" gives the prefix "MaxLen" and the
                    // attribute "Value".
                    string[] path = line[1].Split('|');
                    string prefix = CraneControlPrefixes[path[0].Substring("PRM#".Length)];
                    string attribute = path[1].Substring("ATB#".Length);
                    // A line that has choices must fill its combo box with exactly those items and
                    // select the index given by the value.
                    if (line.Length > 3)
                    {
                        var comboBox = Find<ComboBox>(panel, prefix + "ComboBox");
                        Assert.Equal(line[3].Split(';'), comboBox.Items.Cast<string>());
                        Assert.Equal(int.Parse(line[2]), comboBox.SelectedIndex);
                    }
                    else if (attribute == "Value")
                    {
                        Assert.Equal(decimal.Parse(line[2]), Find<NumericUpDown>(panel, prefix + "NumericUpDown").Value);
                    }
                    else
                    {
                        // Every other attribute names a label: "UnitId" maps to the prefix plus
                        // "UnitLabel", and any other attribute is appended to the prefix as it is.
                        Assert.Equal(line[2], Find<Label>(panel, prefix + (attribute == "UnitId" ? "UnitLabel" : attribute)).Text);
                    }
                }
            }
        }

        [Fact]
        public void EditingACraneChoiceAndNumberWritesThemToTheDevice()
        {
            using (var panel = this.Open(new RsxOBCraneConfigurationPanel()))
            {
                // Each assignment raises the control's change event, which the panel passes to
                // ChangeModelData. The device stores the value as an invariant string, so the
                // decimal 95 is stored as "95".
                Find<ComboBox>(panel, "AcqCblConfComboBox").SelectedIndex = 1;
                Find<NumericUpDown>(panel, "MaxLenNumericUpDown").Value = 95;
                Assert.Equal("1", this.device.GetValue("Crane", "PRM#ACQ_CBL_CONF|ATB#Value"));
                Assert.Equal("95", this.device.GetValue("Crane", "PRM#MAX_LEN|ATB#Value"));
            }
        }

        [Fact]
        public void ChoosingAConfigurationShowsItsIllustrationAndNoSelectionClearsIt()
        {
            using (var panel = this.Open(new RsxOBCraneConfigurationPanel()))
            {
                var rqConfComboBox = Find<ComboBox>(panel, "RqConfComboBox");
                rqConfComboBox.SelectedIndex = 1;
                Find<ComboBox>(panel, "AcqCblConfComboBox").SelectedIndex = 5;
                // The image shown is matched to a resource by its width.
                Assert.Equal(ImageWidth("RqConf_1"), Find<PictureBox>(panel, "RqConfPictureBox").Image.Width);
                Assert.Equal(ImageWidth("AcqCblConf_5"), Find<PictureBox>(panel, "AcqCblConfPictureBox").Image.Width);
                // Index -1 means no selection, and the picture must then be empty.
                rqConfComboBox.SelectedIndex = -1;
                Assert.Null(Find<PictureBox>(panel, "RqConfPictureBox").Image);
            }
        }

        [Fact]
        public void AfterUnlinkEditsReachNeitherTheDeviceNorTheIllustration()
        {
            using (var panel = this.Open(new RsxOBCraneConfigurationPanel()))
            {
                // After unlinking, the device must still hold the values uploaded from the file,
                // and the picture must still show what the upload chose.
                panel.LinkInterface(false);
                Find<ComboBox>(panel, "RqConfComboBox").SelectedIndex = 0;
                Find<NumericUpDown>(panel, "MinLenNumericUpDown").Value = 30;
                Assert.Equal("2", this.device.GetValue("Crane", "PRM#RQ_CONF|ATB#Value"));
                Assert.Equal("12", this.device.GetValue("Crane", "PRM#MIN_LEN|ATB#Value"));
                Assert.Equal(ImageWidth("RqConf_2"), Find<PictureBox>(panel, "RqConfPictureBox").Image.Width);
            }
        }

        [Fact]
        public void EmailPanelShowsTheWebAndEmailBitsAndTheConfigureGroupFollowsEmail()
        {
            using (var panel = this.Open(new RsxOBCraneEmailPanel()))
            {
                var web = Find<CheckBox>(panel, "chkEnableWeb");
                var email = Find<CheckBox>(panel, "chkEnableEmail");
                var configure = Find<GroupBox>(panel, "gbConfigure");
                Assert.True(web.Checked);
                Assert.True(email.Checked);
                Assert.True(configure.Enabled);
                // Both check boxes write the single EWE parameter, so its value changes with each
                // untick: "1" with only the web box ticked, "0" with neither.
                email.Checked = false;
                Assert.Equal("1", this.device.GetValue("EthernetIP", "PRM#EWE|ATB#Value"));
                Assert.False(configure.Enabled);
                web.Checked = false;
                Assert.Equal("0", this.device.GetValue("EthernetIP", "PRM#EWE|ATB#Value"));
            }
        }

        [Fact]
        public void EmailPanelShowsTheEventBitsAndTickingOneWritesThem()
        {
            using (var panel = this.Open(new RsxOBCraneEmailPanel()))
            {
                string[] boxes = { "chkFault", "chkWarning", "chkEvent", "chkCard" };
                Assert.Equal(new[] { true, false, true, false }, boxes.Select(name => Find<CheckBox>(panel, name).Checked));
                // Ticking one box writes the whole combined ESP value, not only that box's bit.
                Find<CheckBox>(panel, "chkCard").Checked = true;
                Assert.Equal("13", this.device.GetValue("EthernetIP", "PRM#ESP|ATB#Value"));
            }
        }

        [Fact]
        public void EmailPanelShowsTheMailServerAndAddressesAndWritesEachEdit()
        {
            using (var panel = this.Open(new RsxOBCraneEmailPanel()))
            {
                var ipAddress = Find<IPAddressControl>(panel, "iacIPAddress");
                var secondAddress = Find<TextBox>(panel, "tbEmailAddressVirtual");
                Assert.Equal(new[] { 192, 168, 1, 20 }, Enumerable.Range(0, 4).Select(ipAddress.GetOctet));
                Assert.Equal("first@example.com", Find<TextBox>(panel, "tbEmailAddress").Text);
                Assert.Equal("second@example.com", secondAddress.Text);
                // SetOctet takes a 0-based index, and the link path uses index + 1. Octet 2 is
                // therefore written to IPE3, which is why the check reads parts 1 to 4.
                ipAddress.SetOctet(2, 7);
                Assert.Equal(new[] { "192", "168", "7", "20" }, Enumerable.Range(1, 4).Select(part => this.device.GetValue("EthernetIP", "PRM#IPE" + part + "|ATB#Value")));
                // A linked text box fills the {0} of its path with 1, so this address is written
                // to AME1.
                secondAddress.Text = "new@example.com";
                Assert.Equal("new@example.com", this.device.GetValue("EthernetIP", "PRM#AME1|ATB#Value"));
            }
        }

        [Fact]
        public void SecurityPanelOpensWithItsFieldsAndCaptionsLaidOut()
        {
            using (var panel = this.Open(new RsxOBCraneSecurityPanel()))
            {
                var fields = Find<GroupBox>(panel, "groupBox1").Controls.Cast<Control>().ToList();
                Assert.Equal(14, fields.Count);
                Assert.All(fields.Where(field => field is Label || field is Button), field => Assert.NotEmpty(field.Text));
                Assert.All(new[] { "tbCurrentPassword", "tbNewPassword", "tbConfirmPassword" }, name => Assert.Equal('*', Find<TextBox>(panel, name).PasswordChar));
                // This lists every control that overlaps some other control, so an empty result
                // means no two fields overlap.
                Assert.Empty(from field in fields from other in fields where field != other && field.Bounds.IntersectsWith(other.Bounds) select field.Name);
            }
        }

        [Fact]
        public void UploadAndLinkingAgainLeaveTheDeviceAsTheFileGaveIt()
        {
            // All three panels share one device, as in the example.
            Panel[] panels = { new RsxOBCraneConfigurationPanel(), new RsxOBCraneEmailPanel(), new RsxOBCraneSecurityPanel() };
            foreach (Panel panel in panels)
            {
                panel.Linker = this.device;
                panel.LinkInterface(true);
            }

            this.device.Upload();
            // Showing the uploaded values must write back nothing that differs from the file.
            Assert.All(Lines, line => Assert.Equal(line[2], this.device.GetValue(line[0], line[1])));
            foreach (Panel panel in panels)
            {
                // Linking again must replace the earlier link entries rather than add to them. The
                // combo box's choices must also be replaced, so its item count does not grow.
                panel.LinkInterface(false);
                panel.LinkInterface(true);
            }

            this.device.Upload();
            Assert.All(Lines, line => Assert.Equal(line[2], this.device.GetValue(line[0], line[1])));
            Assert.Equal(3, Find<ComboBox>(panels[0], "RqConfComboBox").Items.Count);
            // These panels are not inside using blocks, so they are disposed here.
            Array.ForEach(panels, panel => panel.Dispose());
        }

        private static T Find<T>(Control panel, string name) where T : Control
        {
            // Searches all nested controls. Single throws if the name is missing or appears twice,
            // so a renamed control fails loudly.
            return (T)panel.Controls.Find(name, true).Single();
        }

        private static int ImageWidth(string resourceName)
        {
            // GetObject gives null for an unknown name, and reading Width then throws.
            var resources = new ResourceManager("RsxOBCranePanels.Properties.Resources", typeof(RsxOBCraneConfigurationPanel).Assembly);
            return ((Image)resources.GetObject(resourceName)).Width;
        }

        private T Open<T>(T panel) where T : Panel
        {
            // This is the example's order: set the Linker, then link, then upload, so the values
            // reach controls that are already linked.
            panel.Linker = this.device;
            panel.LinkInterface(true);
            this.device.Upload();
            return panel;
        }
    }
}
