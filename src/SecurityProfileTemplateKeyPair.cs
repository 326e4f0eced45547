using Vector.SecurityManagerConfigurator;

namespace Vector.SecuritySource
{
    /// <summary>
    /// The profile template of this security source: the description, one freshness layout with keys
    /// per Data ID, and the symmetric key pair as the parameter type that the user adds.
    /// </summary>
    public class SecurityProfileTemplateKeyPair : SecurityProfileTemplateBase
    {
        public SecurityProfileTemplateKeyPair(IConfigurationManager configurationManager, ISecuritySource securitySource)
            : base("Symmetric key pairs", configurationManager, securitySource)
        {
            ProfileTemplateHandle = 0x6A1E4C27;
            CreateFreshnessLayoutDescription(0, ETypeOfFreshnessId.DataId, "Freshness", string.Empty);
            // Added after the freshness layout, so that each parameter keeps its type's index.
            ParameterTypes.Add(new ParTypeKeyPair(configurationManager.GetValueObjectFactory()));
        }

        public override string Description
        {
            get { return "Holds a 16-byte AES key for each Data ID."; }
        }
    }
}
