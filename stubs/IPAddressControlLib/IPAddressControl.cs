// Replacement for the IP address control library, which no registry serves: four octet fields
// (0 to 255) that can be read and set, and an event when one changes. Only what the panels call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    /// <summary>
    /// Edits an IPv4 address as four octet fields side by side.
    /// </summary>
    public class IPAddressControl : UserControl
    {
        private readonly NumericUpDown[] fields = new NumericUpDown[4];

        public IPAddressControl()
        {
            for (int index = 0; index < this.fields.Length; index++)
            {
                int octet = index;
                this.fields[index] = new NumericUpDown { Maximum = 255 };
                this.fields[index].ValueChanged += (sender, e) => this.OctetChanged?.Invoke(this, octet);
            }

            this.Controls.AddRange(this.fields);
        }

        /// <summary>
        /// Raised with the 0-based index of the octet whose value changed.
        /// </summary>
        public event EventHandler<int> OctetChanged;

        /// <summary>
        /// When false, the tab key leaves the control from its first field instead of moving on to
        /// the next octet.
        /// </summary>
        public bool AllowInternalTab
        {
            get { return this.fields[1].TabStop; }
            set
            {
                for (int index = 1; index < this.fields.Length; index++)
                {
                    this.fields[index].TabStop = value;
                }
            }
        }

        /// <summary>
        /// When true, the control's height follows the height of its fields.
        /// </summary>
        public bool AutoHeight { get; set; }

        public bool ReadOnly
        {
            get { return this.fields[0].ReadOnly; }
            set
            {
                foreach (NumericUpDown field in this.fields)
                {
                    field.ReadOnly = value;
                }
            }
        }

        public int GetOctet(int index)
        {
            return (int)this.fields[index].Value;
        }

        public void SetOctet(int index, int value)
        {
            this.fields[index].Value = value;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (this.AutoHeight)
            {
                this.ClientSize = new Size(this.ClientSize.Width, this.fields[0].Height);
            }

            int width = this.ClientSize.Width / this.fields.Length;
            for (int index = 0; index < this.fields.Length; index++)
            {
                this.fields[index].SetBounds(index * width, 0, width, this.ClientSize.Height);
            }
        }
    }
}
