using Vector.SecurityManagerConfigurator;

namespace Vector.SecuritySource
{
    /// <summary>
    /// The start of the plug-in: the host calls it for the profile template and for the user control
    /// that adds a key pair to a security profile.
    /// </summary>
    public class SecuritySourceKeyPair : ISecuritySource
    {
        private IConfigurationManager ConfigurationManager { get; set; }

        public ISecurityProfileTemplate ProfileTemplate { get; private set; }

        public SecuritySourceKeyPair(IConfigurationManager configurationManager)
        {
            ConfigurationManager = configurationManager;
            ProfileTemplate = new SecurityProfileTemplateKeyPair(configurationManager, this);
        }

        /// <summary>
        /// type is the template's user parameter type, the key pair. parent may be null.
        /// </summary>
        public IAddParameterUserControl CreateAddParameterUserControl(ISecurityProfile profile, IProfileParameter parent, IProfileParameterType type)
        {
            return new AddParameter_KeyPair(ConfigurationManager, profile, parent, type);
        }
    }
}
