/*
 * Shows the EthernetIP board's web and e-mail notification settings and keeps them in step with
 * model data through the base panel's linker. Two packed integers back the check boxes: one holds
 * the web and e-mail enable bits, the other holds four e-mail category flags. Model changes come
 * in through the notification override, which decodes the bits into the check boxes. Clicks go out
 * through the CheckedChanged handlers, which re-pack every box into one integer and send it back.
 * The IP address and the two e-mail text boxes are bound to model paths by the base class's link
 * helpers.
 */
namespace RsxOBEthernetIPPanel
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class RsxOBCraneEmailPanel : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        #region Constants

        private const string OPTION_BOARD_NAME = "EthernetIP";
        /// <summary>
        /// Model path of one integer whose bit 0 (ENABLE_WEB_MASK) mirrors chkEnableWeb and whose
        /// bit 1 (ENABLE_EMAIL_MASK) mirrors chkEnableEmail.
        /// </summary>
        private const string ENABLE_WEB_EMAIL_PATH = "PRM#EWE|ATB#Value";
        private const int ENABLE_WEB_MASK = 0b00_0000_0001;
        private const int ENABLE_EMAIL_MASK = 0b00_0000_0010;
        /// <summary>
        /// Model path of one integer packing four flags: bit 0 fault, bit 1 warning, bit 2 event
        /// and bit 3 card, each mirrored by the matching check box.
        /// </summary>
        private const string EMAIL_SETTING_PATH = "PRM#ESP|ATB#Value";
        private const int FAULT_MASK = 0b00_0000_0001;
        private const int WARNING_MASK = 0b00_0000_0010;
        private const int EVENT_MASK = 0b00_0000_0100;
        private const int CARD_MASK = 0b00_0000_1000;
        /// <summary>
        /// The three address paths keep their {0} placeholder and are handed to the link helpers
        /// unformatted.
        /// </summary>
        private const string IP_ADDRESS_PATH = "PRM#IPE{0}|ATB#Value";
        private const string EMAIL_ADDRESS = "PRM#AMD{0}|ATB#Value";
        private const string EMAIL_ADDRESS_VIRTUAL = "PRM#AME{0}|ATB#Value";

        #endregion

        #region Private instance variables

        /// <summary>
        /// Bare objects that serve only as identity keys: they are linked in LinkInterface, and the
        /// notification override tells the two values apart by comparing references.
        /// </summary>
        private object emailSetting = new object();

        private object enableWebEmail = new object();

        /// <summary>
        /// Set while a notification is shown in the check boxes, so that their handlers write
        /// nothing back.
        /// </summary>
        private bool applyingNotification;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private GroupBox gbWeb;
        private GroupBox gbEmail;
        private CheckBox chkEnableWeb;
        private GroupBox gbConfigure;
        private GroupBox gbEnableEmail;

        private CheckBox chkCard;
        private CheckBox chkEvent;
        private CheckBox chkWarning;
        private CheckBox chkFault;
        private CheckBox chkEnableEmail;
        private TextBox tbEmailAddressVirtual;
        private TextBox tbEmailAddress;
        private IPAddressControlLib.IPAddressControl iacIPAddress;
        private Label lblEmailAddressVirtual;
        private Label lblEmailAddress;
        private Label lblIPAddress;
        private Label lblEnableEmail;

        #endregion

        #region Public methods

        #region CLASS INITIALIZATION AND CONSTRUCTION

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBCraneEmailPanel));
            this.gbWeb = new System.Windows.Forms.GroupBox();
            this.chkEnableWeb = new System.Windows.Forms.CheckBox();
            this.gbEmail = new System.Windows.Forms.GroupBox();
            this.gbConfigure = new System.Windows.Forms.GroupBox();
            this.tbEmailAddressVirtual = new System.Windows.Forms.TextBox();
            this.tbEmailAddress = new System.Windows.Forms.TextBox();
            this.iacIPAddress = new IPAddressControlLib.IPAddressControl();
            this.lblEmailAddressVirtual = new System.Windows.Forms.Label();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.chkCard = new System.Windows.Forms.CheckBox();
            this.chkEvent = new System.Windows.Forms.CheckBox();
            this.chkWarning = new System.Windows.Forms.CheckBox();
            this.chkFault = new System.Windows.Forms.CheckBox();
            this.gbEnableEmail = new System.Windows.Forms.GroupBox();
            this.lblEnableEmail = new System.Windows.Forms.Label();
            this.chkEnableEmail = new System.Windows.Forms.CheckBox();
            this.gbWeb.SuspendLayout();
            this.gbEmail.SuspendLayout();
            this.gbConfigure.SuspendLayout();
            this.gbEnableEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbWeb
            // 
            this.gbWeb.Controls.Add(this.chkEnableWeb);
            resources.ApplyResources(this.gbWeb, "gbWeb");
            this.gbWeb.Name = "gbWeb";
            this.gbWeb.TabStop = false;
            // 
            // chkEnableWeb
            // 
            resources.ApplyResources(this.chkEnableWeb, "chkEnableWeb");
            this.chkEnableWeb.Name = "chkEnableWeb";
            this.chkEnableWeb.UseVisualStyleBackColor = true;
            this.chkEnableWeb.CheckedChanged += new System.EventHandler(this.enableWebEmail_CheckedChanged);
            // 
            // gbEmail
            // 
            this.gbEmail.Controls.Add(this.gbConfigure);
            this.gbEmail.Controls.Add(this.gbEnableEmail);
            resources.ApplyResources(this.gbEmail, "gbEmail");
            this.gbEmail.Name = "gbEmail";
            this.gbEmail.TabStop = false;
            // 
            // gbConfigure
            // 
            this.gbConfigure.Controls.Add(this.tbEmailAddressVirtual);
            this.gbConfigure.Controls.Add(this.tbEmailAddress);
            this.gbConfigure.Controls.Add(this.iacIPAddress);
            this.gbConfigure.Controls.Add(this.lblEmailAddressVirtual);
            this.gbConfigure.Controls.Add(this.lblEmailAddress);
            this.gbConfigure.Controls.Add(this.lblIPAddress);
            this.gbConfigure.Controls.Add(this.chkCard);
            this.gbConfigure.Controls.Add(this.chkEvent);
            this.gbConfigure.Controls.Add(this.chkWarning);
            this.gbConfigure.Controls.Add(this.chkFault);
            resources.ApplyResources(this.gbConfigure, "gbConfigure");
            this.gbConfigure.Name = "gbConfigure";
            this.gbConfigure.TabStop = false;
            // 
            // tbEmailAddressVirtual
            // 
            resources.ApplyResources(this.tbEmailAddressVirtual, "tbEmailAddressVirtual");
            this.tbEmailAddressVirtual.Name = "tbEmailAddressVirtual";
            // 
            // tbEmailAddress
            // 
            resources.ApplyResources(this.tbEmailAddress, "tbEmailAddress");
            this.tbEmailAddress.Name = "tbEmailAddress";
            // 
            // iacIPAddress
            // 
            this.iacIPAddress.AllowInternalTab = false;
            this.iacIPAddress.AutoHeight = true;
            this.iacIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.iacIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacIPAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.iacIPAddress, "iacIPAddress");
            this.iacIPAddress.MinimumSize = new System.Drawing.Size(87, 20);
            this.iacIPAddress.Name = "iacIPAddress";
            this.iacIPAddress.ReadOnly = false;
            // 
            // lblEmailAddressVirtual
            // 
            resources.ApplyResources(this.lblEmailAddressVirtual, "lblEmailAddressVirtual");
            this.lblEmailAddressVirtual.Name = "lblEmailAddressVirtual";
            // 
            // lblEmailAddress
            // 
            resources.ApplyResources(this.lblEmailAddress, "lblEmailAddress");
            this.lblEmailAddress.Name = "lblEmailAddress";
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // chkCard
            // 
            resources.ApplyResources(this.chkCard, "chkCard");
            this.chkCard.Name = "chkCard";
            this.chkCard.UseVisualStyleBackColor = true;
            this.chkCard.CheckedChanged += new System.EventHandler(this.emailSetting_CheckedChanged);
            // 
            // chkEvent
            // 
            resources.ApplyResources(this.chkEvent, "chkEvent");
            this.chkEvent.Name = "chkEvent";
            this.chkEvent.UseVisualStyleBackColor = true;
            this.chkEvent.CheckedChanged += new System.EventHandler(this.emailSetting_CheckedChanged);
            // 
            // chkWarning
            // 
            resources.ApplyResources(this.chkWarning, "chkWarning");
            this.chkWarning.Name = "chkWarning";
            this.chkWarning.UseVisualStyleBackColor = true;
            this.chkWarning.CheckedChanged += new System.EventHandler(this.emailSetting_CheckedChanged);
            // 
            // chkFault
            // 
            resources.ApplyResources(this.chkFault, "chkFault");
            this.chkFault.Name = "chkFault";
            this.chkFault.UseVisualStyleBackColor = true;
            this.chkFault.CheckedChanged += new System.EventHandler(this.emailSetting_CheckedChanged);
            // 
            // gbEnableEmail
            // 
            this.gbEnableEmail.Controls.Add(this.lblEnableEmail);
            this.gbEnableEmail.Controls.Add(this.chkEnableEmail);
            resources.ApplyResources(this.gbEnableEmail, "gbEnableEmail");
            this.gbEnableEmail.Name = "gbEnableEmail";
            this.gbEnableEmail.TabStop = false;
            // 
            // lblEnableEmail
            // 
            resources.ApplyResources(this.lblEnableEmail, "lblEnableEmail");
            this.lblEnableEmail.Name = "lblEnableEmail";
            // 
            // chkEnableEmail
            // 
            resources.ApplyResources(this.chkEnableEmail, "chkEnableEmail");
            this.chkEnableEmail.Name = "chkEnableEmail";
            this.chkEnableEmail.UseVisualStyleBackColor = true;
            this.chkEnableEmail.CheckedChanged += new System.EventHandler(this.enableWebEmail_CheckedChanged);
            // 
            // RsxOBCraneEmailPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbEmail);
            this.Controls.Add(this.gbWeb);
            this.Name = "RsxOBCraneEmailPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.gbWeb.ResumeLayout(false);
            this.gbWeb.PerformLayout();
            this.gbEmail.ResumeLayout(false);
            this.gbConfigure.ResumeLayout(false);
            this.gbConfigure.PerformLayout();
            this.gbEnableEmail.ResumeLayout(false);
            this.gbEnableEmail.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #endregion

        /// <summary>
        /// Returns OPTION_BOARD_NAME; the security panel returns the same string.
        /// </summary>
        protected override string OptionBoardName
        {
            get
            {
                return RsxOBCraneEmailPanel.OPTION_BOARD_NAME;
            }
        }

        public RsxOBCraneEmailPanel()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
        }

        public override void LinkInterface(bool linkState)
        {
            base.LinkInterface(linkState);
            // Each call passes linkState through, so one LinkInterface call both links and unlinks
            // all five bindings.
            this.LinkControl(linkState, this.enableWebEmail, ENABLE_WEB_EMAIL_PATH);
            this.LinkControl(linkState, this.emailSetting, EMAIL_SETTING_PATH);
            this.LinkIPAddressControlLib(
                linkState,
                this.iacIPAddress,
                IP_ADDRESS_PATH);
            this.LinkTextBox(linkState, this.tbEmailAddress, EMAIL_ADDRESS);
            this.LinkTextBox(linkState, this.tbEmailAddressVirtual, EMAIL_ADDRESS_VIRTUAL);
        }

        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
            if (objectId == this.enableWebEmail)
            {
                // Convert.ToInt32 throws on a value it cannot convert. Setting Checked raises
                // CheckedChanged when the state differs; the write-back handlers skip it while
                // applyingNotification is set.
                BitVector32 enableValue = new BitVector32(Convert.ToInt32(newValue));
                this.applyingNotification = true;
                this.chkEnableWeb.Checked = enableValue[ENABLE_WEB_MASK];
                this.chkEnableEmail.Checked = enableValue[ENABLE_EMAIL_MASK];
                this.applyingNotification = false;
                // Runs after the flag is cleared and reads chkEnableEmail, so it must follow the
                // assignments above. For example, newValue 2 leaves web unchecked, checks email
                // and enables gbConfigure.
                this.UpdateConfigureState();
            }
            else if (objectId == this.emailSetting)
            {
                // For example, newValue 5 (0b0101) checks Fault and Event and clears Warning and
                // Card; bits above bit 3 are ignored.
                BitVector32 enableValue = new BitVector32(Convert.ToInt32(newValue));
                this.applyingNotification = true;
                this.chkFault.Checked = enableValue[FAULT_MASK];
                this.chkWarning.Checked = enableValue[WARNING_MASK];
                this.chkEvent.Checked = enableValue[EVENT_MASK];
                this.chkCard.Checked = enableValue[CARD_MASK];
                this.applyingNotification = false;
            }
        }

        /// <summary>
        /// Called from the notification path after the enable bits are applied, so gbConfigure
        /// follows the model value.
        /// </summary>
        private void UpdateConfigureState()
        {
            // The configure group is enabled only while chkEnableEmail is checked.
            if (this.chkEnableEmail.Checked)
            {
                this.gbConfigure.Enabled = true;
            }
            else
            {
                this.gbConfigure.Enabled = false;
            }
        }

        private void enableWebEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (this.applyingNotification)
            {
                return;
            }

            // Rebuilds the value from zero using both boxes, so any other bits are sent as
            // cleared. For example, web checked and email unchecked gives Data 1.
            BitVector32 enableValue = new BitVector32();
            enableValue[ENABLE_WEB_MASK] = this.chkEnableWeb.Checked;
            enableValue[ENABLE_EMAIL_MASK] = this.chkEnableEmail.Checked;

            // The packed integer goes out under the enableWebEmail key, which LinkInterface tied
            // to ENABLE_WEB_EMAIL_PATH.
            this.Linker.ChangeModelData(this.enableWebEmail, enableValue.Data);
        }

        private void emailSetting_CheckedChanged(object sender, EventArgs e)
        {
            if (this.applyingNotification)
            {
                return;
            }

            // For example, Fault and Card checked with the others clear sends Data 9 (1 + 8).
            BitVector32 enableValue = new BitVector32();
            enableValue[FAULT_MASK] = this.chkFault.Checked;
            enableValue[WARNING_MASK] = this.chkWarning.Checked;
            enableValue[EVENT_MASK] = this.chkEvent.Checked;
            enableValue[CARD_MASK] = this.chkCard.Checked;

            this.Linker.ChangeModelData(this.emailSetting, enableValue.Data);
        }
    }
}
