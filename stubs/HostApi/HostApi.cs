// Stands in for the host program's API, which can't be had here: only the types and members that
// the plug-in in src/ and the example host in stubs/Host call, written from those callers.
using System.Collections.Generic;

namespace Vector.SecurityManagerConfigurator
{
    public enum EParameterTypes
    {
        SimpleTypeString,
        ContainerTypeRoot
    }

    public enum EParameterContentType
    {
        SimpleType,
        Container,
        ArrayType
    }

    public delegate void ActivateOKButtonEventHandler(object sender, bool activate);

    public interface IValueObject
    {
        bool SetValue(string value, out string errorMessage);
        IValueObject CreateCopy();
    }

    public interface IValueObjectByteBlock : IValueObject
    {
    }

    public interface IValueObjectFactory
    {
        IValueObject CreateValueObjectUInt16(int value);
        IValueObject CreateValueObjectDataID(int value);
        IValueObject CreateValueObjectString(string value, int maxLength);
        IValueObject CreateValueObjectByteBlock(byte[] value, int minLength, int maxLength);
    }

    public interface IProfileParameterType
    {
        string Name { get; }
        EParameterContentType ContentType { get; }
        bool IsUserParameter { get; }
        IValueObject DefaultValue { get; }
        IList<IProfileParameterType> Children { get; }
        bool ValidateAndConvertValue(string inputValue, out IValueObject convertedValue, out string errorMessage);
    }

    public interface IProfileParameter
    {
        IProfileParameterType ParameterType { get; }
        IValueObject ValueObject { get; }
        IList<IProfileParameter> Children { get; }
        bool SetValue(string value, ISecurityProfile profile, out string errorMessage);
        void AddChildParameter(IProfileParameter child);
        void AddChildParameter(IProfileParameterType parentType, string name, IValueObject value, bool readOnly, bool isUserParameter);
    }

    public interface ISecurityProfile
    {
        IList<IProfileParameter> Parameters { get; }
    }

    public interface ISecuritySourceParameterFactory
    {
        IProfileParameterType CreateProfileParameterType(EParameterTypes type, bool isUserParameter);
        IProfileParameter CreateParameter(IProfileParameterType type, IValueObject value, bool readOnly, bool isUserParameter);
    }

    public interface IConfigurationManager
    {
        ISecuritySourceParameterFactory GetParameterFactory();
        IValueObjectFactory GetValueObjectFactory();
        IProfileParameter CreateParameter(ISecurityProfile profile, IProfileParameterType type, IProfileParameter parent,
            IValueObject value, bool readOnly, bool isUserParameter);
    }

    public interface IAddParameterUserControl
    {
        event ActivateOKButtonEventHandler ActivateOKButtonEvent;
        IProfileParameter CreateProfileParameter();
    }

    public interface ISecuritySource
    {
        ISecurityProfileTemplate ProfileTemplate { get; }
        IAddParameterUserControl CreateAddParameterUserControl(ISecurityProfile profile, IProfileParameter parent, IProfileParameterType type);
    }

    public interface IMigrationItem
    {
    }

    public interface ISecurityProfileTemplate
    {
        string Name { get; }
        IList<IProfileParameterType> ParameterTypes { get; }
        IList<IProfileParameter> Parameters { get; }
        string MigrateProfile(ref ISecurityProfile profile);
    }

    public interface ISecurityProfileTemplateMigration
    {
        IList<IMigrationItem> GetMigrationItems();
    }
}
