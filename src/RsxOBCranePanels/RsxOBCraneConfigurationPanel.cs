using RsxOBFunctionalPanel;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RsxOBCranePanels
{
    public partial class RsxOBCraneConfigurationPanel : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {
        /// <summary>
        /// Creates the panel; InitializeComponent builds the designer controls that LinkInterface
        /// and the two change handlers refer to, so it has to run before any of them are used.
        /// </summary>
        public RsxOBCraneConfigurationPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reports the fixed board name "Crane" to the base panel in place of the base class value.
        /// </summary>
        protected override string OptionBoardName
        {
            get { return _CraneBoardName; }
        }

        /// <summary>
        /// LinkInterface for Crane panel
        /// </summary>
        /// <param name="linkState">true = link / false = unlink</param>
        public override void LinkInterface(bool linkState)
        {
            // The base class links or unlinks its own controls first, and the crane-specific
            // controls below are handled after it in the same call.
            base.LinkInterface(linkState);

            //Rq Conf
            LinkLabelControl(linkState, RqConfShortLabel, _RqConfShortLabelConfigurationPath);
            LinkLabelControl(linkState, RqConfLongLabel, _RqConfLongLabelConfigurationPath);
            LinkComboBox(linkState, RqConfComboBox, _RqConfValueConfigurationPath);
            // The handler is attached only when linking and removed when unlinking. Removing with
            // a new EventHandler still works because delegates compare equal when they have the
            // same target and method. Each true call adds one subscription, so two link calls
            // without an unlink in between would run the handler twice per change.
            if (linkState)
            {
                RqConfComboBox.SelectedIndexChanged += new EventHandler(OnRqConfChanged);
            }
            else
            {
                RqConfComboBox.SelectedIndexChanged -= new EventHandler(OnRqConfChanged);
            }

            //ACQ CBL CONF
            LinkLabelControl(linkState, AcqCblConfShortLabel, _AcqCblConfShortLabelConfigurationPath);
            LinkLabelControl(linkState, AcqCblConfLongLabel, _AcqCblConfLongLabelConfigurationPath);
            // Handled the same way as RQ_CONF, including attach on link and detach on unlink, but
            // with its own handler and picture box.
            LinkComboBox(linkState, AcqCblConfComboBox, _AcqCblConfValueConfigurationPath);
            if (linkState)
            {
                AcqCblConfComboBox.SelectedIndexChanged += new EventHandler(OnAcqCblConfChanged);
            }
            else
            {
                AcqCblConfComboBox.SelectedIndexChanged -= new EventHandler(OnAcqCblConfChanged);
            }

            //Min Len
            LinkLabelControl(linkState, MinLenShortLabel, _MinLenShortLabelConfigurationPath);
            LinkLabelControl(linkState, MinLenLongLabel, _MinLenLongLabelConfigurationPath);
            LinkLabelControl(linkState, MinLenUnitLabel, _MinLenUnitLabelConfigurationPath);
            // Numeric parameters bind a unit label in addition to the short and long labels, and
            // bind the value through a numeric up-down instead of a combo box.
            LinkNumericUpDown(linkState, MinLenNumericUpDown, _MinLenValueConfigurationPath);

            //Max Len
            LinkLabelControl(linkState, MaxLenShortLabel, _MaxLenShortLabelConfigurationPath);
            LinkLabelControl(linkState, MaxLenLongLabel, _MaxLenLongLabelConfigurationPath);
            LinkLabelControl(linkState, MaxLenUnitLabel, _MaxLenUnitLabelConfigurationPath);
            LinkNumericUpDown(linkState, MaxLenNumericUpDown, _MaxLenValueConfigurationPath);

            //Factory Set
            LinkLabelControl(linkState, FactorySetShortLabel, _FactorySetShortLabelConfigurationPath);
            LinkLabelControl(linkState, FactorySetLongLabel, _FactorySetLongLabelConfigurationPath);
            // FACTORY_SET binds no unit label, unlike the other numeric parameters in this method.
            LinkNumericUpDown(linkState, FactorySetNumericUpDown, _FactorySetValueConfigurationPath);

            //V Max C
            LinkLabelControl(linkState, VMaxCShortLabel, _VMaxCShortLabelConfigurationPath);
            LinkLabelControl(linkState, VMaxCLongLabel, _VMaxCLongLabelConfigurationPath);
            LinkLabelControl(linkState, VMaxCUnitLabel, _VMaxCUnitLabelConfigurationPath);
            LinkNumericUpDown(linkState, VMaxCNumericUpDown, _VMaxCValueConfigurationPath);

            //F Max C
            LinkLabelControl(linkState, FMaxCShortLabel, _FMaxCShortLabelConfigurationPath);
            LinkLabelControl(linkState, FMaxCLongLabel, _FMaxCLongLabelConfigurationPath);
            LinkLabelControl(linkState, FMaxCUnitLabel, _FMaxCUnitLabelConfigurationPath);
            LinkNumericUpDown(linkState, FMaxCNumericUpDown, _FMaxCValueConfigurationPath);

            //TwoXAtvCrane
            LinkLabelControl(linkState, TwoXAtvCraneShortLabel, _TwoXAtvCraneShortLabelConfigurationPath);
            LinkLabelControl(linkState, TwoXAtvCraneLongLabel, _TwoXAtvCraneLongLabelConfigurationPath);
            // This combo box is bound like the two above, but no SelectedIndexChanged handler is
            // added, so it has no picture to update.
            LinkComboBox(linkState, TwoXAtvCraneComboBox, _TwoXAtvCraneValueConfigurationPath);

            //V Max T
            LinkLabelControl(linkState, VMaxTShortLabel, _VMaxTShortLabelConfigurationPath);
            LinkLabelControl(linkState, VMaxTLongLabel, _VMaxTLongLabelConfigurationPath);
            LinkLabelControl(linkState, VMaxTUnitLabel, _VMaxTUnitLabelConfigurationPath);
            LinkNumericUpDown(linkState, VMaxTNumericUpDown, _VMaxTValueConfigurationPath);

            //F Max T
            LinkLabelControl(linkState, FMaxTShortLabel, _FMaxTShortLabelConfigurationPath);
            LinkLabelControl(linkState, FMaxTLongLabel, _FMaxTLongLabelConfigurationPath);
            LinkLabelControl(linkState, FMaxTUnitLabel, _FMaxTUnitLabelConfigurationPath);
            LinkNumericUpDown(linkState, FMaxTNumericUpDown, _FMaxTValueConfigurationPath);

            //SW STP LEN C
            LinkLabelControl(linkState, SwStpLenCShortLabel, _SwStpLenCShortLabelConfigurationPath);
            LinkLabelControl(linkState, SwStpLenCLongLabel, _SwStpLenCLongLabelConfigurationPath);
            LinkLabelControl(linkState, SwStpLenCUnitLabel, _SwStpLenCUnitLabelConfigurationPath);
            LinkNumericUpDown(linkState, SwStpLenCNumericUpDown, _SwStpLenCValueConfigurationPath);

            //SW STP LEN T
            LinkLabelControl(linkState, SwStpLenTShortLabel, _SwStpLenTShortLabelConfigurationPath);
            LinkLabelControl(linkState, SwStpLenTLongLabel, _SwStpLenTLongLabelConfigurationPath);
            LinkLabelControl(linkState, SwStpLenTUnitLabel, _SwStpLenTUnitLabelConfigurationPath);
            LinkNumericUpDown(linkState, SwStpLenTNumericUpDown, _SwStpLenTValueConfigurationPath);
        }

        /// <summary>
        /// Attribute ids appended after "|ATB#" to choose which attribute of a parameter a control
        /// is bound to; the same four are shared by every parameter below.
        /// </summary>
        private const string _DefaultShortLabelAttributeId = "ShortLabel";
        private const string _DefaultLongLabelAttributeId = "LongLabel";
        private const string _DefaultUnitLabelAttributeId = "UnitId";
        private const string _DefaultValueAttributeId = "Value";

        //Rq Conf
        private const string _RqConfParameterId = "RQ_CONF";
        /// <summary>
        /// The paths are compile-time constant concatenations; for example, this one becomes
        /// "PRM#RQ_CONF|ATB#ShortLabel", and the value path below becomes "PRM#RQ_CONF|ATB#Value".
        /// </summary>
        private const string _RqConfShortLabelConfigurationPath = "PRM#" + _RqConfParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _RqConfLongLabelConfigurationPath = "PRM#" + _RqConfParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _RqConfValueConfigurationPath = "PRM#" + _RqConfParameterId + "|ATB#" + _DefaultValueAttributeId;
        private const string RqConfComboBoxName = "RqConfComboBox";
        /// <summary>
        /// Standard "D" integer format, which gives plain decimal digits without padding, so index
        /// 3 becomes "3".
        /// </summary>
        private const string RqConfValueStringFormat = "D";
        /// <summary>
        /// Prefix for the resource names of the RQ_CONF pictures; combined with the formatted
        /// index, index 3 gives "RqConf_3".
        /// </summary>
        private const string RqConfPictureBaseName = "RqConf_";

        //ACQ CBL CONF
        private const string _AcqCblConfParameterId = "ACQ_CBL_CONF";
        private const string _AcqCblConfShortLabelConfigurationPath = "PRM#" + _AcqCblConfParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _AcqCblConfLongLabelConfigurationPath = "PRM#" + _AcqCblConfParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        /// <summary>
        /// Expands to "PRM#ACQ_CBL_CONF|ATB#Value" and is the path given to LinkComboBox for this
        /// parameter.
        /// </summary>
        private const string _AcqCblConfValueConfigurationPath = "PRM#" + _AcqCblConfParameterId + "|ATB#" + _DefaultValueAttributeId;
        private const string AcqCblConfComboBoxName = "AcqCblConfComboBox";
        private const string AcqCblConfValueStringFormat = "D";
        /// <summary>
        /// Prefix for the ACQ_CBL_CONF pictures; index 0 gives the resource name "AcqCblConf_0".
        /// </summary>
        private const string AcqCblConfPictureBaseName = "AcqCblConf_";

        //Min Len
        private const string _MinLenParameterId = "MIN_LEN";
        private const string _MinLenShortLabelConfigurationPath = "PRM#" + _MinLenParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _MinLenLongLabelConfigurationPath = "PRM#" + _MinLenParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _MinLenUnitLabelConfigurationPath = "PRM#" + _MinLenParameterId + "|ATB#" + _DefaultUnitLabelAttributeId;
        /// <summary>
        /// Every numeric parameter has four paths (short label, long label, unit, value); for
        /// MIN_LEN the unit path is "PRM#MIN_LEN|ATB#UnitId".
        /// </summary>
        private const string _MinLenValueConfigurationPath = "PRM#" + _MinLenParameterId + "|ATB#" + _DefaultValueAttributeId;

        //Max Len
        private const string _MaxLenParameterId = "MAX_LEN";
        private const string _MaxLenShortLabelConfigurationPath = "PRM#" + _MaxLenParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _MaxLenLongLabelConfigurationPath = "PRM#" + _MaxLenParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _MaxLenUnitLabelConfigurationPath = "PRM#" + _MaxLenParameterId + "|ATB#" + _DefaultUnitLabelAttributeId;
        private const string _MaxLenValueConfigurationPath = "PRM#" + _MaxLenParameterId + "|ATB#" + _DefaultValueAttributeId;

        //Factory Set
        private const string _FactorySetParameterId = "FACTORY_SET";
        private const string _FactorySetShortLabelConfigurationPath = "PRM#" + _FactorySetParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _FactorySetLongLabelConfigurationPath = "PRM#" + _FactorySetParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        /// <summary>
        /// Only three paths here because FACTORY_SET has no unit attribute bound.
        /// </summary>
        private const string _FactorySetValueConfigurationPath = "PRM#" + _FactorySetParameterId + "|ATB#" + _DefaultValueAttributeId;

        //V Max C
        private const string _VMaxCParameterId = "VMAX_C";
        private const string _VMaxCShortLabelConfigurationPath = "PRM#" + _VMaxCParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _VMaxCLongLabelConfigurationPath = "PRM#" + _VMaxCParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _VMaxCUnitLabelConfigurationPath = "PRM#" + _VMaxCParameterId + "|ATB#" + _DefaultUnitLabelAttributeId;
        private const string _VMaxCValueConfigurationPath = "PRM#" + _VMaxCParameterId + "|ATB#" + _DefaultValueAttributeId;

        //F Max C
        private const string _FMaxCParameterId = "FMAX_C";
        private const string _FMaxCShortLabelConfigurationPath = "PRM#" + _FMaxCParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _FMaxCLongLabelConfigurationPath = "PRM#" + _FMaxCParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _FMaxCUnitLabelConfigurationPath = "PRM#" + _FMaxCParameterId + "|ATB#" + _DefaultUnitLabelAttributeId;
        private const string _FMaxCValueConfigurationPath = "PRM#" + _FMaxCParameterId + "|ATB#" + _DefaultValueAttributeId;

        //TwoXAtvCrane
        private const string _TwoXAtvCraneParameterId = "2xATV_CRANE";
        private const string _TwoXAtvCraneShortLabelConfigurationPath = "PRM#" + _TwoXAtvCraneParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _TwoXAtvCraneLongLabelConfigurationPath = "PRM#" + _TwoXAtvCraneParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _TwoXAtvCraneValueConfigurationPath = "PRM#" + _TwoXAtvCraneParameterId + "|ATB#" + _DefaultValueAttributeId;

        //V Max T
        private const string _VMaxTParameterId = "VMAX_T";
        private const string _VMaxTShortLabelConfigurationPath = "PRM#" + _VMaxTParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _VMaxTLongLabelConfigurationPath = "PRM#" + _VMaxTParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _VMaxTUnitLabelConfigurationPath = "PRM#" + _VMaxTParameterId + "|ATB#" + _DefaultUnitLabelAttributeId;
        private const string _VMaxTValueConfigurationPath = "PRM#" + _VMaxTParameterId + "|ATB#" + _DefaultValueAttributeId;

        //F Max T
        private const string _FMaxTParameterId = "FMAX_T";
        private const string _FMaxTShortLabelConfigurationPath = "PRM#" + _FMaxTParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _FMaxTLongLabelConfigurationPath = "PRM#" + _FMaxTParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _FMaxTUnitLabelConfigurationPath = "PRM#" + _FMaxTParameterId + "|ATB#" + _DefaultUnitLabelAttributeId;
        private const string _FMaxTValueConfigurationPath = "PRM#" + _FMaxTParameterId + "|ATB#" + _DefaultValueAttributeId;

        //SW STP LEN C
        private const string _SwStpLenCParameterId = "SW_STP_LEN_C";
        private const string _SwStpLenCShortLabelConfigurationPath = "PRM#" + _SwStpLenCParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _SwStpLenCLongLabelConfigurationPath = "PRM#" + _SwStpLenCParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _SwStpLenCUnitLabelConfigurationPath = "PRM#" + _SwStpLenCParameterId + "|ATB#" + _DefaultUnitLabelAttributeId;
        private const string _SwStpLenCValueConfigurationPath = "PRM#" + _SwStpLenCParameterId + "|ATB#" + _DefaultValueAttributeId;

        //SW STP LEN T
        private const string _SwStpLenTParameterId = "SW_STP_LEN_T";
        private const string _SwStpLenTShortLabelConfigurationPath = "PRM#" + _SwStpLenTParameterId + "|ATB#" + _DefaultShortLabelAttributeId;
        private const string _SwStpLenTLongLabelConfigurationPath = "PRM#" + _SwStpLenTParameterId + "|ATB#" + _DefaultLongLabelAttributeId;
        private const string _SwStpLenTUnitLabelConfigurationPath = "PRM#" + _SwStpLenTParameterId + "|ATB#" + _DefaultUnitLabelAttributeId;
        private const string _SwStpLenTValueConfigurationPath = "PRM#" + _SwStpLenTParameterId + "|ATB#" + _DefaultValueAttributeId;

        /// <summary>
        /// Returned by OptionBoardName.
        /// </summary>
        private const string _CraneBoardName = "Crane";

        /// <summary>
        /// Replaces the RQ_CONF illustration whenever the selected entry of the combo box changes.
        /// </summary>
        protected void OnRqConfChanged(object sender, EventArgs e)
        {
            // If the event comes from something other than a ComboBox, the cast gives null and the
            // picture is left unchanged.
            var comboBox = sender as ComboBox;
            if (null != comboBox)
            {
                // SelectedIndex is -1 when nothing is selected, which gives the resource name
                // "RqConf_-1".
                var index = comboBox.SelectedIndex;
                // Invariant culture keeps the resource name the same under any user culture,
                // including the minus sign of -1.
                string stringIndex = index.ToString(RqConfValueStringFormat, CultureInfo.InvariantCulture);
                string pictureResourceName = RqConfPictureBaseName + stringIndex;
                // ResourceManager.GetObject returns null for a name it does not have, and "as
                // Image" gives null for a resource that is not an Image. In either case the
                // picture box is cleared instead of an exception being thrown, so an index with no
                // matching resource just shows no picture.
                RqConfPictureBox.Image = RsxOBCranePanels.Properties.Resources.ResourceManager.GetObject(pictureResourceName) as Image;
            }
        }

        /// <summary>
        /// Same steps as OnRqConfChanged, but with the "AcqCblConf_" prefix and the ACQ_CBL_CONF
        /// picture box.
        /// </summary>
        protected void OnAcqCblConfChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (null != comboBox)
            {
                // As with RQ_CONF, no selection gives index -1 and the name "AcqCblConf_-1".
                var index = comboBox.SelectedIndex;
                string stringIndex = index.ToString(AcqCblConfValueStringFormat, CultureInfo.InvariantCulture);
                string pictureResourceName = AcqCblConfPictureBaseName + stringIndex;
                // A missing or non-image resource results in null, which clears the picture box.
                AcqCblConfPictureBox.Image = RsxOBCranePanels.Properties.Resources.ResourceManager.GetObject(pictureResourceName) as Image;
            }
        }
    }
}
