using GUILibraryInterfaces;
using GUILibraryInterfaces.Common;
using IPAddressControlLib;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace RsxOBFunctionalPanel
{
    /// <summary>
    /// Base of the option-board panels: binds controls to the board's parameters through the
    /// linker that the host hands in, shows each notified value in its control and writes the
    /// user's edits back.
    /// </summary>
    public abstract class RsxOBFunctionalPanel : UserControl
    {
        /// <summary>
        /// Shows a notified value in the control linked under the key.
        /// </summary>
        private readonly Dictionary<object, Action<object>> _ShowValueByObjectId = new Dictionary<object, Action<object>>();

        /// <summary>
        /// True while a notification is shown, so that the write-back handlers write nothing.
        /// </summary>
        private bool _ApplyingNotification;

        /// <summary>
        /// Set by the host before LinkInterface(true).
        /// </summary>
        public ILinker Linker { get; set; }

        public PropertyModel PSBackColor { get; } = new PropertyModel();

        public PropertyModel PSVisible { get; } = new PropertyModel();

        public PropertyModel PSWidgetIdentifer { get; } = new PropertyModel();

        /// <summary>
        /// The board half of every link that the panel makes.
        /// </summary>
        protected abstract string OptionBoardName { get; }

        /// <summary>
        /// Links (true) or unlinks (false) the panel's controls; the base panel links nothing of
        /// its own.
        /// </summary>
        public virtual void LinkInterface(bool linkState)
        {
        }

        /// <summary>
        /// Links a plain key; the subclass decodes its values in ThreadSafeNotificationLinkedDataHasChanged.
        /// </summary>
        protected void LinkControl(bool linkState, object objectId, string configurationPath)
        {
            this.Linker.Link(linkState, objectId, this.OptionBoardName, configurationPath, this.NotificationLinkedDataHasChanged);
        }

        protected void LinkLabelControl(bool linkState, Label label, string configurationPath)
        {
            this.LinkShownControl(linkState, label, configurationPath, value => label.Text = Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A string[] value replaces the choices; any other value selects that index.
        /// </summary>
        protected void LinkComboBox(bool linkState, ComboBox comboBox, string configurationPath)
        {
            this.LinkShownControl(linkState, comboBox, configurationPath, value =>
            {
                var choices = value as string[];
                if (null != choices)
                {
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(choices);
                }
                else
                {
                    comboBox.SelectedIndex = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                }
            });
            if (linkState)
            {
                comboBox.SelectedIndexChanged += this.OnComboBoxSelectedIndexChanged;
            }
            else
            {
                comboBox.SelectedIndexChanged -= this.OnComboBoxSelectedIndexChanged;
            }
        }

        protected void LinkNumericUpDown(bool linkState, NumericUpDown numericUpDown, string configurationPath)
        {
            this.LinkShownControl(linkState, numericUpDown, configurationPath, value => numericUpDown.Value = Convert.ToDecimal(value, CultureInfo.InvariantCulture));
            if (linkState)
            {
                numericUpDown.ValueChanged += this.OnNumericUpDownValueChanged;
            }
            else
            {
                numericUpDown.ValueChanged -= this.OnNumericUpDownValueChanged;
            }
        }

        /// <summary>
        /// The text box is part 1 of a path with a {0} placeholder.
        /// </summary>
        protected void LinkTextBox(bool linkState, TextBox textBox, string configurationPath)
        {
            string path = string.Format(CultureInfo.InvariantCulture, configurationPath, 1);
            this.LinkShownControl(linkState, textBox, path, value => textBox.Text = Convert.ToString(value, CultureInfo.InvariantCulture));
            if (linkState)
            {
                textBox.TextChanged += this.OnTextBoxTextChanged;
            }
            else
            {
                textBox.TextChanged -= this.OnTextBoxTextChanged;
            }
        }

        /// <summary>
        /// Links the four octets as parts 1 to 4 of a path with a {0} placeholder, each under its
        /// own key.
        /// </summary>
        protected void LinkIPAddressControlLib(bool linkState, IPAddressControl ipAddressControl, string configurationPath)
        {
            for (int index = 0; index < 4; index++)
            {
                int octet = index;
                string path = string.Format(CultureInfo.InvariantCulture, configurationPath, octet + 1);
                this.LinkShownControl(linkState, Tuple.Create(ipAddressControl, octet), path, value => ipAddressControl.SetOctet(octet, Convert.ToInt32(value, CultureInfo.InvariantCulture)));
            }

            if (linkState)
            {
                ipAddressControl.OctetChanged += this.OnIPAddressOctetChanged;
            }
            else
            {
                ipAddressControl.OctetChanged -= this.OnIPAddressOctetChanged;
            }
        }

        /// <summary>
        /// Shows the value in the control linked under objectId; runs on the panel's thread.
        /// </summary>
        protected virtual void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            Action<object> showValue;
            if (this._ShowValueByObjectId.TryGetValue(objectId, out showValue))
            {
                this._ApplyingNotification = true;
                try
                {
                    showValue(newValue);
                }
                finally
                {
                    this._ApplyingNotification = false;
                }
            }
        }

        private void LinkShownControl(bool linkState, object objectId, string configurationPath, Action<object> showValue)
        {
            this._ShowValueByObjectId.Remove(objectId);
            if (linkState)
            {
                this._ShowValueByObjectId.Add(objectId, showValue);
            }

            this.LinkControl(linkState, objectId, configurationPath);
        }

        /// <summary>
        /// The linker may notify on any thread.
        /// </summary>
        private void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, object>(this.ThreadSafeNotificationLinkedDataHasChanged), objectId, newValue);
            }
            else
            {
                this.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
            }
        }

        private void WriteBack(object objectId, object newValue)
        {
            if (!this._ApplyingNotification)
            {
                this.Linker.ChangeModelData(objectId, newValue);
            }
        }

        private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            this.WriteBack(sender, ((ComboBox)sender).SelectedIndex);
        }

        private void OnNumericUpDownValueChanged(object sender, EventArgs e)
        {
            this.WriteBack(sender, ((NumericUpDown)sender).Value);
        }

        private void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            this.WriteBack(sender, ((TextBox)sender).Text);
        }

        private void OnIPAddressOctetChanged(object sender, int octet)
        {
            var ipAddressControl = (IPAddressControl)sender;
            this.WriteBack(Tuple.Create(ipAddressControl, octet), ipAddressControl.GetOctet(octet));
        }
    }
}
