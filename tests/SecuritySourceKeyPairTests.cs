using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Vector.SecurityManagerConfigurator;
using Vector.SecuritySource;
using Xunit;

public class SecuritySourceKeyPairTests
{
    private readonly ConfigurationManager configurationManager = new ConfigurationManager();

    [Fact]
    public void ControlReportsValidityAndCreatesTheKeyPairEntered()
    {
        var securitySource = new SecuritySourceKeyPair(configurationManager);
        var template = securitySource.ProfileTemplate;
        var userType = template.ParameterTypes.Single(type => type.IsUserParameter);
        var control = securitySource.CreateAddParameterUserControl(new SecurityProfile(template.Parameters), null, userType);
        var activations = new List<bool>();
        // Records, in order, each activation the control reports.
        control.ActivateOKButtonEvent += (sender, activate) => activations.Add(activate);
        var boxes = ((Control)control).Controls;

        boxes["textBoxValue1"].Text = "x";
        boxes["textBoxValue2"].Text = "0x0123";
        boxes["textBoxValue1"].Text = "258";
        boxes["textBoxValue1"].Text = "x";
        boxes["textBoxValue2"].Text = "0x0123456789ABCDEF0123456789ABCDEF";
        boxes["textBoxValue1"].Text = "258";
        // Steps in order: invalid ID; short key; valid ID but short key; invalid ID; full key but
        // invalid ID; valid ID with full key. Only the last step has both fields valid, and the
        // test expects one event for each text change.
        Assert.Equal(new[] { false, false, false, false, false, true }, activations);

        var keyPair = control.CreateProfileParameter();
        // The key pair is expected to use the same type instance that was passed in, with the Data
        // ID as its first child and the key as its second, in upper-case hex.
        Assert.Same(userType, keyPair.ParameterType);
        Assert.Equal("258", keyPair.Children[0].ValueObject.ToString());
        Assert.Equal("0123456789ABCDEF0123456789ABCDEF", keyPair.Children[1].ValueObject.ToString());
    }

    [Fact]
    public void TemplateHoldsDescriptionFreshnessLayoutAndKeyPairType()
    {
        var template = (SecurityProfileTemplateKeyPair)new SecuritySourceKeyPair(configurationManager).ProfileTemplate;

        Assert.Equal(template.Description, template.Parameters[0].ValueObject.ToString());
        Assert.Equal(new[] { "VariablesDependOnDBInformation", "TypeOfFreshnessID", "VariableBaseName", "VariableStructSubElements" },
            template.Parameters[1].Children.Select(child => child.ParameterType.Name));
        // The freshness type is expected as the enum's integer, not its name.
        Assert.Equal(((int)ETypeOfFreshnessId.DataId).ToString(), template.Parameters[1].Children[1].ValueObject.ToString());
        Assert.Same(template.ParameterTypes[1], template.Parameters[1].ParameterType);
        Assert.Contains(template.ParameterTypes, type => type is ParTypeKeyPair);

        Assert.Same(template.GetMigrationItems(), template.GetMigrationItems());
        ISecurityProfile profile = new SecurityProfile(template.Parameters);
        var before = profile;
        // The profile is expected to come back as the same object, with the template's parameters
        // unchanged.
        Assert.Equal("OBSOLETE", template.MigrateProfile(ref profile));
        Assert.Same(before, profile);
        Assert.Equal(template.Parameters, profile.Parameters);
    }

    private class TemplateWithLongDescription : SecurityProfileTemplateKeyPair
    {
        /// <summary>
        /// Passes no security source, since this test needs only the template.
        /// </summary>
        public TemplateWithLongDescription(IConfigurationManager configurationManager)
            : base(configurationManager, null)
        {
        }

        public override string Description
        {
            get { return new string('d', 1000); }
        }
    }

    [Fact]
    public void RefusedDescriptionIsReplacedByTheErrorMessage()
    {
        var template = new TemplateWithLongDescription(configurationManager);
        IValueObject converted;
        string expectedError;
        // The expected text is the error that the description's parameter type gives for the
        // 1000-character description.
        Assert.False(template.ParameterTypes[0].ValidateAndConvertValue(template.Description, out converted, out expectedError));
        Assert.Equal(expectedError, template.Parameters[0].ValueObject.ToString());
    }
}
