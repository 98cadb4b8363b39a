/*
 * Reads a parameter table into a device model, places the three crane option-board panels on the
 * tabs of one form, links each panel to the device, and loads the device's values into them. Edits
 * made in the panels are written back to the device. The panels are unlinked when the form closes.
 */
using RsxOBCranePanels;
using RsxOBEthernetIPPanel;
using System;
using System.IO;
using System.Windows.Forms;

namespace RsxOBPanelsExample
{
    /// <summary>
    /// Does the host's part: opens the three panels linked to the device stand-in, which prints
    /// each write.
    /// </summary>
    internal static class Program
    {
        /// <param name="args">The parameter file; DeviceModel.txt beside the exe when none is given.</param>
        [STAThread]
        private static void Main(string[] args)
        {
            string parameterFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceModel.txt");
            var device = new DeviceModel.DeviceModel(parameterFile);
            // The titles array below is matched to this array by index, so both must keep the same
            // order and length.
            var panels = new RsxOBFunctionalPanel.RsxOBFunctionalPanel[] { new RsxOBCraneConfigurationPanel(), new RsxOBCraneEmailPanel(), new RsxOBCraneSecurityPanel() };
            string[] titles = { "Crane configuration", "E-mail", "Security" };
            var tabControl = new TabControl { Dock = DockStyle.Fill };
            for (int index = 0; index < panels.Length; index++)
            {
                var page = new TabPage(titles[index]);
                page.Controls.Add(panels[index]);
                tabControl.TabPages.Add(page);
                // The Linker must be set before LinkInterface(true), because linking calls
                // Linker.Link on it.
                panels[index].Linker = device;
                panels[index].LinkInterface(true);
            }

            // This runs after every panel is linked, because Upload only notifies the keys that
            // are linked at that moment. Linking by itself only delivers the choice lists.
            device.Upload();
            var form = new Form { Text = "Option board panels", ClientSize = new System.Drawing.Size(780, 450) };
            form.Controls.Add(tabControl);
            form.FormClosed += (sender, e) => Array.ForEach(panels, panel => panel.LinkInterface(false));
            Application.Run(form);
        }
    }
}
