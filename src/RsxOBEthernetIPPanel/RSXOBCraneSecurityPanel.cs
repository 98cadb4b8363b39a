/*
 * Lays out a security group holding a level combo box, current and new name and password fields,
 * and check and submit buttons, with positions and text applied from resources. Construction runs
 * InitializeComponent, while linking and data notifications go straight to the base panel. No
 * model path is bound here, and no control has an event handler attached.
 */
namespace RsxOBEthernetIPPanel
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class RsxOBCraneSecurityPanel : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        #region Constants

        /// <summary>
        /// The same option board name as the e-mail panel, returned through OptionBoardName.
        /// </summary>
        private const string OPTION_BOARD_NAME = "EthernetIP";

        #endregion

        #region Private instance variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private GroupBox groupBox1;
        private TextBox tbConfirmPassword;
        private TextBox tbNewPassword;
        private TextBox tbNewName;
        private TextBox tbCurrentPassword;
        private TextBox tbCurrentName;
        private ComboBox cbSecurityLevel;
        private Label lblConfirmPassword;
        private Label lblNewPassword;
        private Label lblNewName;
        private Label lblCurrentPassword;
        private Label lblCurrentName;
        private Label lblSecurityLevel;
        private Button btnSubmitPassword;
        private Button btnCheckPassword;

        #endregion

        #region Public methods

        #region CLASS INITIALIZATION AND CONSTRUCTION

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose and only when it exists,
            // then always hands on to the base class.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBCraneSecurityPanel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSubmitPassword = new System.Windows.Forms.Button();
            this.btnCheckPassword = new System.Windows.Forms.Button();
            this.tbConfirmPassword = new System.Windows.Forms.TextBox();
            this.tbNewPassword = new System.Windows.Forms.TextBox();
            this.tbNewName = new System.Windows.Forms.TextBox();
            this.tbCurrentPassword = new System.Windows.Forms.TextBox();
            this.tbCurrentName = new System.Windows.Forms.TextBox();
            this.cbSecurityLevel = new System.Windows.Forms.ComboBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblNewName = new System.Windows.Forms.Label();
            this.lblCurrentPassword = new System.Windows.Forms.Label();
            this.lblCurrentName = new System.Windows.Forms.Label();
            this.lblSecurityLevel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSubmitPassword);
            this.groupBox1.Controls.Add(this.btnCheckPassword);
            this.groupBox1.Controls.Add(this.tbConfirmPassword);
            this.groupBox1.Controls.Add(this.tbNewPassword);
            this.groupBox1.Controls.Add(this.tbNewName);
            this.groupBox1.Controls.Add(this.tbCurrentPassword);
            this.groupBox1.Controls.Add(this.tbCurrentName);
            this.groupBox1.Controls.Add(this.cbSecurityLevel);
            this.groupBox1.Controls.Add(this.lblConfirmPassword);
            this.groupBox1.Controls.Add(this.lblNewPassword);
            this.groupBox1.Controls.Add(this.lblNewName);
            this.groupBox1.Controls.Add(this.lblCurrentPassword);
            this.groupBox1.Controls.Add(this.lblCurrentName);
            this.groupBox1.Controls.Add(this.lblSecurityLevel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnSubmitPassword
            // 
            resources.ApplyResources(this.btnSubmitPassword, "btnSubmitPassword");
            this.btnSubmitPassword.Name = "btnSubmitPassword";
            this.btnSubmitPassword.UseVisualStyleBackColor = true;
            // 
            // btnCheckPassword
            // 
            resources.ApplyResources(this.btnCheckPassword, "btnCheckPassword");
            this.btnCheckPassword.Name = "btnCheckPassword";
            this.btnCheckPassword.UseVisualStyleBackColor = true;
            // 
            // tbConfirmPassword
            // 
            resources.ApplyResources(this.tbConfirmPassword, "tbConfirmPassword");
            this.tbConfirmPassword.Name = "tbConfirmPassword";
            // 
            // tbNewPassword
            // 
            resources.ApplyResources(this.tbNewPassword, "tbNewPassword");
            this.tbNewPassword.Name = "tbNewPassword";
            // 
            // tbNewName
            // 
            resources.ApplyResources(this.tbNewName, "tbNewName");
            this.tbNewName.Name = "tbNewName";
            // 
            // tbCurrentPassword
            // 
            resources.ApplyResources(this.tbCurrentPassword, "tbCurrentPassword");
            this.tbCurrentPassword.Name = "tbCurrentPassword";
            // 
            // tbCurrentName
            // 
            resources.ApplyResources(this.tbCurrentName, "tbCurrentName");
            this.tbCurrentName.Name = "tbCurrentName";
            // 
            // cbSecurityLevel
            // 
            this.cbSecurityLevel.FormattingEnabled = true;
            resources.ApplyResources(this.cbSecurityLevel, "cbSecurityLevel");
            this.cbSecurityLevel.Name = "cbSecurityLevel";
            // 
            // lblConfirmPassword
            // 
            resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            // 
            // lblNewPassword
            // 
            resources.ApplyResources(this.lblNewPassword, "lblNewPassword");
            this.lblNewPassword.Name = "lblNewPassword";
            // 
            // lblNewName
            // 
            resources.ApplyResources(this.lblNewName, "lblNewName");
            this.lblNewName.Name = "lblNewName";
            // 
            // lblCurrentPassword
            // 
            resources.ApplyResources(this.lblCurrentPassword, "lblCurrentPassword");
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            // 
            // lblCurrentName
            // 
            resources.ApplyResources(this.lblCurrentName, "lblCurrentName");
            this.lblCurrentName.Name = "lblCurrentName";
            // 
            // lblSecurityLevel
            // 
            resources.ApplyResources(this.lblSecurityLevel, "lblSecurityLevel");
            this.lblSecurityLevel.Name = "lblSecurityLevel";
            // 
            // RsxOBCraneSecurityPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "RsxOBCraneSecurityPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #endregion

        protected override string OptionBoardName
        {
            get
            {
                return RsxOBCraneSecurityPanel.OPTION_BOARD_NAME;
            }
        }

        public RsxOBCraneSecurityPanel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Passes linkState to the base unchanged; no control on this panel is linked to a model
        /// path.
        /// </summary>
        public override void LinkInterface(bool linkState)
        {
            base.LinkInterface(linkState);
        }

        /// <summary>
        /// Every notification is handled by the base class alone, and none of them updates a
        /// control on this panel.
        /// </summary>
        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
        }
    }
}
