using System;
using System.Collections;
using System.Collections.Generic;
using Vector.SecurityManagerConfigurator;


namespace Vector.SecuritySource
{
    /// <summary>
    /// Stored as UInt16 through an int cast in CreateFreshnessLayoutDescription: None = 0, DataId =
    /// 1, FreshnessValueId = 2. Renumbering or reordering changes the stored numbers.
    /// </summary>
    public enum ETypeOfFreshnessId
    {
        None = 0,
        DataId,
        FreshnessValueId
    }

    /// <summary>
    /// A template class to implement any IProfileTemplate. It already implements the migration functionality, doe to the lack of IProfileParameterType.Name
    /// migration must be implemented as good as possible.
    /// All actions are done when migrated only (proxy profile templates are "faking" some migrated actions when adding an profile template with IConfigurationManager.AddUserSecuritySourceProfileTemplate()
    /// method manually).
    /// No actions are done in the constructor (depends on IProfileParameter.Name) only. 
    /// If you open support this kind of migration, you must not rename any parameter while migration. Instead migrate vendors information while migration.
    /// 
    /// If the profile is created by using the IConfigurationManager, the IProfileTemplate is used to create this profile -- so all ISecurityProfiles 
    /// using IProfileParameterTypes have been created this way and must be migrated.
    /// IConfigurationManager.AddUserSecuritySourceProfileTemplate() method: This is a solution for this kind of profiles: 
    /// IF THE TEMPLATE CAN CREATE AN ISecurityProfile WITH ALL REQUIRED IMFORMATION, NO MIGRATION IS NECESSARY! All IProfileParameterType created by 
    /// "this profile template" have been migrated already ... 
    /// The profil must be passed as secuirte source using IConfigurationManager.AddSecuritySource() method !
    /// The method will scan for any profiles and will create the IProfileParameterType not created so far (even parameters unknown in the IProfileTemplate ...)
    /// While migrating the configuration IProfileParameter template is used for any IProfileParameterType not found in the configuration.
    /// !!! OBSOLETE !!! (Deprecated) IProfileTemplate.MigrateProfile(): This method is for any usage not compatible with the upper. Please try to avoid.
    /// </summary>
    public abstract class SecurityProfileTemplateBase : ISecurityProfileTemplate, ISecurityProfileTemplateMigration
    {
        /// <summary>
        /// A simple string to identifie the profile template.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// A short information about the profil template
        /// </summary>
        public virtual string Description { get { return string.Empty; } }
        
        /// <summary>
        /// Handle that could be used by proxy IProfileTemplate classes to determinte
        /// the correct target to connect with. The member must be assigned in the constructor. This handle does not point to the profile template itself.
        /// </summary>
        public virtual uint ProfileTemplateHandle { get; protected set; }

        /// <summary>
        /// Return all known parameter types, migrations are handled internally
        /// </summary>
        public IList<IProfileParameterType> ParameterTypes { get; private set; }

        /// <summary>
        /// Return a list of user parameters defined in this template, these parameters are used when creating
        /// a new profile and are already existing in a migrate profile, see method MigratedProfile below --
        /// these parameters should contain current parameter type instances (getting migrated before access,
        /// accessing IConfigurationManager). 
        /// </summary>
        public IList<IProfileParameter> Parameters { get; private set; }

        /// <summary>
        /// The SecuritySource (vendor) creating this profile template
        /// </summary>
        public ISecuritySource SecuritySource { get; private set; }

        private IConfigurationManager ConfigurationManager { get; set; }
        /// <summary>
        /// Useful for creation of parameters defined in this template instance
        /// </summary>
        protected ISecuritySourceParameterFactory SecuritySourceParameterFactory { get; private set; }

        /// <summary>
        /// Add IMigrationItem for migration process. This item is for FROM migration, TO migration will be handled
        /// internally.
        /// </summary>
        protected List<IMigrationItem> MigrationItems { get; set; }
        

        /// <summary>
        /// Do not make any changes in the constructor, since its used for template validation. Use
        /// PrepareForUsage--method instead .. and there, prepare user parameters used in new Profiles AND used in
        /// Migrated profiles ... 
        /// All default values will be assigned to any IProfileParameterType instance (TypeHandle as identifier) for the first time, if not already existing in ConfigurationManager by passed
        /// configurationManager.
        /// </summary>
        public SecurityProfileTemplateBase(string name, IConfigurationManager configurationManager, ISecuritySource securitySource)
        {
            Name = name;
            ConfigurationManager = configurationManager;
            SecuritySource = securitySource;
            // Both lists must exist before the description type and parameter are added to them
            // below.
            ParameterTypes = new List<IProfileParameterType>();
            Parameters = new List <IProfileParameter>();

            // Must be assigned before the description is created, because every creation below
            // goes through this factory.
            SecuritySourceParameterFactory = ConfigurationManager.GetParameterFactory(); //get additional (same) interface to the security source -- both are the same here

            //Added the main parameter IProfileParameterType to be filled up 
            IProfileParameterType parTypeProfileDescription = SecuritySourceParameterFactory.CreateProfileParameterType(EParameterTypes.SimpleTypeString, false);
            // The description type is always ParameterTypes[0], and its parameter is always
            // Parameters[0]. Freshness layouts are appended after them.
            ParameterTypes.Add(parTypeProfileDescription);

            //Added the main parameter to be filled up 
            var description = SecuritySourceParameterFactory.CreateParameter(parTypeProfileDescription, parTypeProfileDescription.DefaultValue.CreateCopy(), false, false);
            // Description is virtual and read inside this constructor. A derived override runs
            // before the derived constructor body, so it must not depend on fields that body sets.
            string strErrResult = string.Empty;
            //check if the result is OK
            if (!description.ValueObject.SetValue(Description, out strErrResult))
            { //Add description only if correct
                // If Description is rejected, the error message itself is stored as the value
                // instead. strErrResult is then overwritten by the second call.
                description.ValueObject.SetValue(strErrResult, out strErrResult);
            }
            Parameters.Add(description);

            // Starts empty. Derived classes fill it through the protected setter or Add.
            // GetMigrationItems returns this same list, not a snapshot, so later additions are
            // visible.
            MigrationItems = new List<IMigrationItem>();
        }

        /// <summary>
        /// OBSOLETE!
        /// This method is not handled by the IConfigurationManager -- so the Migration is done before the 
        /// IConfigurationManager gets aware of this security profile. This directly works only in the case
        /// the config file for the IConfigurationManager is already existing. Then the parameter types are already
        /// migrated. In this case this method is useful. But this ist a rare use case only. Avoid using this method,
        /// use the method IConfigurationManager.OpenOrCreateSecurityProfile() in this case.
        /// A default implementation is done. Sample :<br/>
        /// - Any profile generated by IConfigurationManager.AddUserSecuritySourceProfileTemplate() method  is migrating the  
        /// configuration IProfileParameterType's and creates the profile based on existing properties. In migration mode this method is processed -- 
        /// so migration itself is done. After processing this method, parameters defined in this profile, which are not yet created (not existing 
        /// in base configuration) are created.<br/>
        /// - Any profile generated by IConfigurationManager.OpenOrCreateSecurityProfile() method is creating or opening a profile on base of the passed profile template. If a profile 
        /// template is created by first time, and this method like in the default sample provided here is empty but the migration list contains entries, this method will not get called.
        /// You can process the migrated profile in your IProfileTemplate.FixedSecurityProfileLoaded event, which is called subsequently.<br/>
        /// - In any other case -- where the profile really gets migrated by this method, the ISecurityProfile needs to be changed according to the migration items.
        /// IConfigurationManager.MigrateProfile() method triggers a MigrateProfile event, this method is the correct position to migrate any profile based
        /// on the MigrationItems below. Any IProfileParameterType duplicate or edit itself will be handled internally.<br/>
        /// TRY TO AVOID USING THIS METHOD except in the case above with file is not existing and there is no list with migration entries, in any other case -- the profile can get migrated without
        /// further caching a problems ...<br/>
        /// Sample usage: 
        /// A real migration is happen, but it is not a migration of parameters, then the the upper abstract class is not a good solution. In this special case, the derived
        ///  class could change something like a bit, a string value etc. in an IProfileParameter region not depending on changes of IProfileParameterTypes. 
        /// 
        /// Actions possible: <br/>
        /// - If any ejection needs to be done
        /// - If the profile is not migratable a message must be posted here
        /// - If the profile already needs a migration before integration into the configuration manager
        /// 
        /// </summary>
        public virtual string MigrateProfile(ref ISecurityProfile profile)
        {
            // Returns the constant "OBSOLETE" and leaves profile unchanged. Overrides that really
            // migrate must do the work themselves.
            return "OBSOLETE";
        }

        /// <summary>
        /// Get a list of known migration items, used for each profile, all items
        /// are applied if newer as last used migration version ...
        /// Details on migration mechanism be found in ISecurityProfileTemplateMigration.
        /// </summary>
        public IList<IMigrationItem> GetMigrationItems()
        {
            return MigrationItems;
        }

        /// <summary>
        /// Return current version information, used to migrate profiles, must be migrated
        /// </summary>
        public virtual string Version { get {return string.Empty;}}

        /// <summary>
        /// Helper method -- all parameter freshness use this method to add a Freshness parameter profile to template
        /// </summary>
        /// <param name="variablesDependOnDBInformation"></param>
        /// <param name="typeOfFreshnessId">None, DataId, FreshnessValueId without used -- see enum ETypeOfFreshnessId</param>
        /// <param name="variableBaseName"></param>
        /// <param name="variableStructSubElements"></param>
        protected void CreateFreshnessLayoutDescription(int variablesDependOnDBInformation, ETypeOfFreshnessId typeOfFreshnessId, 
            string variableBaseName, string variableStructSubElements)
        {
            // Each call creates a new container type and a new parameter, so calling it twice adds
            // two independent freshness layouts.
            IProfileParameterType newFreshnessDefinitionType = SecuritySourceParameterFactory.CreateProfileParameterType(EParameterTypes.ContainerTypeRoot, false);
            IProfileParameter freshnessParameter = SecuritySourceParameterFactory.CreateParameter(newFreshnessDefinitionType, null, true, false);
            freshnessParameter.AddChildParameter(newFreshnessDefinitionType,
                                        "VariablesDependOnDBInformation",
                                        ConfigurationManager.GetValueObjectFactory().CreateValueObjectUInt16(variablesDependOnDBInformation), true, false);
            // The enum is cast to int for the UInt16 value object, so the stored number is the
            // enum value. For example, FreshnessValueId is stored as 2.
            freshnessParameter.AddChildParameter(newFreshnessDefinitionType,
                                        "TypeOfFreshnessID",
                                        ConfigurationManager.GetValueObjectFactory().CreateValueObjectUInt16((int)typeOfFreshnessId), true, false);
            freshnessParameter.AddChildParameter(newFreshnessDefinitionType,
                                        "VariableBaseName",
                                        ConfigurationManager.GetValueObjectFactory().CreateValueObjectString(variableBaseName, 64), true, false);
            freshnessParameter.AddChildParameter(newFreshnessDefinitionType,
                                        "VariableStructSubElements",
                                        ConfigurationManager.GetValueObjectFactory().CreateValueObjectString(variableStructSubElements, 512), true, false);
            // Type and parameter are appended together, as in the constructor. As long as only
            // these paths add to the lists, each parameter keeps the same index as its type.
            ParameterTypes.Add(newFreshnessDefinitionType);
            Parameters.Add(freshnessParameter);
        }


    }
}
