using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Vector.SecurityManagerConfigurator;

namespace Vector.SecuritySource
{
    /// <summary>
    /// This is the user control for the symmetric key pair.
    /// The usercontrol gets a security profile instance and the parameter type to create passed.
    /// It my use this for updating/logging etc., but must return an IProfileParameter in the 
    /// CreateProfileParameter() method, which will be integrated into the profile (correctly located in the 
    /// parameter hiearchy by Vector.SecurityManagerConfigurator).
    /// </summary>
    public partial class AddParameter_KeyPair : UserControl, IAddParameterUserControl
    {
        public event ActivateOKButtonEventHandler ActivateOKButtonEvent;
        public ISecurityProfile SecurityProfile { get;  set; }
        private IConfigurationManager ConfigurationManager { get; set; }
        private IProfileParameterType ParameterType { get; set; }
        private IProfileParameter ParentParameter { get; set; } //could be null    
        private IProfileParameterType SelectedChildParameter1 { get; set; }
        private IProfileParameterType SelectedChildParameter2 { get; set; }
        

        /// <summary>
        /// type must have at least two children in the order Data ID, then key, as ParTypeKeyPair
        /// builds them. With fewer, Children[1] throws. parent may be null.
        /// </summary>
        public AddParameter_KeyPair(IConfigurationManager configurationManager, ISecurityProfile profile, IProfileParameter parent, IProfileParameterType type)
        {
            // Must run first, because it creates the labels and text boxes used below and wires
            // their TextChanged handlers.
            InitializeComponent();

            //%%%%%%%%%%%%%%%%%%%%%%%%%%%-- define members -- %%%%%%%%%%%%%%%%%%%%%%%%%%%
            ConfigurationManager = configurationManager;
            SecurityProfile = profile;
            ParameterType = type;

            ParentParameter = parent;
            SelectedChildParameter1 = ParameterType.Children[0];
            SelectedChildParameter2 = ParameterType.Children[1];


            //%%%%%%%%%%%%%%%%%%%%%%%%%%%-- define view -- %%%%%%%%%%%%%%%%%%%%%%%%%%%
            //add "names" for textbox values 
            labelValueName1.Text = string.Format("{0}:", SelectedChildParameter1.Name);
            labelValueName2.Text = string.Format("{0}:", SelectedChildParameter2.Name);
            // Setting Text raises TextChanged, so both fields are validated and their markers set
            // during construction. The key field is set last, so its result is what the OK button
            // sees first.
            textBoxValue1.Text = "0"; //Kind of default
            textBoxValue2.Text = "00000000000000000000000000000000"; //Kind of default
        }

        private void textBoxValue_TextChanged(object sender, EventArgs e)
        {
            if (labelValue1Accept.Visible)
            {   //no action in case it should not be visible.
            }
        }

        /// <summary>
        /// Trigger event
        /// </summary>
        /// <param name="activate"></param>
        private void RaiseActivateOKButtonEvent(bool activate)
        {
            if (ActivateOKButtonEvent != null)
            {
                ActivateOKButtonEvent(this, activate);
            }
        }

        /// <summary>
        /// This is a must, called to create the new parameter instance (with values and childs set).
        /// </summary>
        /// <returns></returns>
        public IProfileParameter CreateProfileParameter()
        {
            // The container is created first because each child is created with it as its parent
            // and then added to it.
            var newParameter = ConfigurationManager.CreateParameter(SecurityProfile, ParameterType, ParentParameter, null, true, true);

            if (SelectedChildParameter1 != null)
            {
                string errorMessage;
                var newParameterChild =  ConfigurationManager.CreateParameter(SecurityProfile, ParameterType.Children[0], newParameter, 
                    ParameterType.Children[0].DefaultValue.CreateCopy(), false, true);
                newParameterChild.SetValue(textBoxValue1.Text, SecurityProfile, out errorMessage);
                newParameter.AddChildParameter(newParameterChild);
            }
            if (SelectedChildParameter2 != null)
            {
                string errorMessage;
                var newParameterChild = ConfigurationManager.CreateParameter(SecurityProfile, ParameterType.Children[1], newParameter, 
                    ParameterType.Children[1].DefaultValue.CreateCopy(), false, true);
                newParameterChild.SetValue(textBoxValue2.Text, SecurityProfile, out errorMessage);
                newParameter.AddChildParameter(newParameterChild);
            }

            return newParameter;
        }

        private void textBoxValue1_TextChanged(object sender, EventArgs e)
        {
            //Value object
            IValueObject convertedValue = null;
            string errorMessage = String.Empty;
            // The text is trimmed here. The key validator trims again itself.
            if (SelectedChildParameter1.ValidateAndConvertValue(textBoxValue1.Text.Trim(), out convertedValue, out errorMessage))
            {
                labelValue1Accept.Text = "✓";
                labelValue1Accept.ForeColor = Color.LimeGreen;
                // OK is activated only if the other box's marker shows no failure, too.
                RaiseActivateOKButtonEvent(labelValue2Accept.ForeColor != Color.Red);
            }
            else
            {
                labelValue1Accept.Text = "x";
                labelValue1Accept.ForeColor = Color.Red;
                RaiseActivateOKButtonEvent(false);
            }
        }

        private void textBoxValue2_TextChanged(object sender, EventArgs e)
        {
            //Value object
            IValueObject convertedValue = null;
            string errorMessage = String.Empty;
            if (SelectedChildParameter2.ValidateAndConvertValue(textBoxValue2.Text.Trim(), out convertedValue, out errorMessage))
            {
                labelValue2Accept.Text = "✓";
                labelValue2Accept.ForeColor = Color.LimeGreen;
                RaiseActivateOKButtonEvent(labelValue1Accept.ForeColor != Color.Red);
            }
            else
            {
                labelValue2Accept.Text = "x";
                labelValue2Accept.ForeColor = Color.Red;
                RaiseActivateOKButtonEvent(false);
            }

        }

        private void labelValue2Accept_MouseHover(object sender, EventArgs e)
        {
            // A red ForeColor is the only failure flag. The designer starts both markers
            // LimeGreen, so no tooltip appears until a validation has failed.
            if (labelValue2Accept.ForeColor == Color.Red)
            {   //show a tooltip
                acceptTooltip2.Show(Properties.Strings.AddParameterAESKeyRequirements, labelValue2Accept, 0, labelValue2Accept.Height);
            }
        }

        private void labelValue1Accept_MouseHover(object sender, EventArgs e)
        {
            if (labelValue1Accept.ForeColor == Color.Red)
            {   //show a tooltip
                acceptTooltip1.Show(Properties.Strings.VO_WrongType_DataID, labelValue1Accept, 0, labelValue1Accept.Height);
            }
        }
    }
}
