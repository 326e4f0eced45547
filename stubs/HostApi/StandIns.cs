// Stands in for the host program's own classes behind its API: a configuration manager that is
// also the parameter factory, value objects, parameter types, profile parameters and a profile.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Vector.SecurityManagerConfigurator
{
    /// <summary>
    /// The configuration manager and the security source's parameter factory are the same object.
    /// </summary>
    public class ConfigurationManager : IConfigurationManager, ISecuritySourceParameterFactory
    {
        private readonly ValueObjectFactory valueObjectFactory = new ValueObjectFactory();

        public ISecuritySourceParameterFactory GetParameterFactory()
        {
            return this;
        }

        public IValueObjectFactory GetValueObjectFactory()
        {
            return valueObjectFactory;
        }

        /// <summary>
        /// A simple string type holds a string default value; a container type starts with no children.
        /// </summary>
        public IProfileParameterType CreateProfileParameterType(EParameterTypes type, bool isUserParameter)
        {
            if (type == EParameterTypes.SimpleTypeString)
            {
                return new ProfileParameterType(type.ToString(), EParameterContentType.SimpleType,
                    valueObjectFactory.CreateValueObjectString(string.Empty, 256), isUserParameter);
            }
            return new ProfileParameterType(type.ToString(), EParameterContentType.Container, null, isUserParameter);
        }

        public IProfileParameter CreateParameter(IProfileParameterType type, IValueObject value, bool readOnly, bool isUserParameter)
        {
            return new ProfileParameter(type, value);
        }

        /// <summary>
        /// The new parameter is not added to parent or profile: its caller adds it where it belongs.
        /// </summary>
        public IProfileParameter CreateParameter(ISecurityProfile profile, IProfileParameterType type, IProfileParameter parent,
            IValueObject value, bool readOnly, bool isUserParameter)
        {
            return new ProfileParameter(type, value);
        }
    }

    public class ValueObjectFactory : IValueObjectFactory
    {
        public IValueObject CreateValueObjectUInt16(int value)
        {
            return new ValueObjectUInt16((ushort)value);
        }

        public IValueObject CreateValueObjectDataID(int value)
        {
            return new ValueObjectUInt16((ushort)value);
        }

        public IValueObject CreateValueObjectString(string value, int maxLength)
        {
            return new ValueObjectString(value, maxLength);
        }

        public IValueObject CreateValueObjectByteBlock(byte[] value, int minLength, int maxLength)
        {
            return new ValueObjectByteBlock(value, minLength, maxLength);
        }
    }

    public class ValueObjectUInt16 : IValueObject
    {
        private ushort value;

        public ValueObjectUInt16(ushort value)
        {
            this.value = value;
        }

        public bool SetValue(string text, out string errorMessage)
        {
            ushort newValue;
            if (!ushort.TryParse(text, out newValue))
            {
                errorMessage = "Value must be an integer from 0 to 65535.";
                return false;
            }
            value = newValue;
            errorMessage = string.Empty;
            return true;
        }

        public IValueObject CreateCopy()
        {
            return new ValueObjectUInt16(value);
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public class ValueObjectString : IValueObject
    {
        private string value;
        private readonly int maxLength;

        public ValueObjectString(string value, int maxLength)
        {
            this.value = value;
            this.maxLength = maxLength;
        }

        public bool SetValue(string text, out string errorMessage)
        {
            if (text == null || text.Length > maxLength)
            {
                errorMessage = string.Format("Text must not be longer than {0} characters.", maxLength);
                return false;
            }
            value = text;
            errorMessage = string.Empty;
            return true;
        }

        public IValueObject CreateCopy()
        {
            return new ValueObjectString(value, maxLength);
        }

        public override string ToString()
        {
            return value;
        }
    }

    public class ValueObjectByteBlock : IValueObjectByteBlock
    {
        private byte[] value;
        private readonly int minLength;
        private readonly int maxLength;

        public ValueObjectByteBlock(byte[] value, int minLength, int maxLength)
        {
            this.value = (byte[])value.Clone();
            this.minLength = minLength;
            this.maxLength = maxLength;
        }

        /// <summary>
        /// Takes hex digits, two for each byte, without prefix or blanks.
        /// </summary>
        public bool SetValue(string text, out string errorMessage)
        {
            if (text == null || !Regex.IsMatch(text, "^([0-9A-Fa-f]{2})*$"))
            {
                errorMessage = "Enter hex digits, two for each byte.";
                return false;
            }
            int count = text.Length / 2;
            if (count < minLength || count > maxLength)
            {
                errorMessage = string.Format("Enter {0} to {1} bytes.", minLength, maxLength);
                return false;
            }
            value = Enumerable.Range(0, count).Select(i => Convert.ToByte(text.Substring(2 * i, 2), 16)).ToArray();
            errorMessage = string.Empty;
            return true;
        }

        public IValueObject CreateCopy()
        {
            return new ValueObjectByteBlock(value, minLength, maxLength);
        }

        public override string ToString()
        {
            return BitConverter.ToString(value).Replace("-", string.Empty);
        }
    }

    public class ProfileParameterType : IProfileParameterType
    {
        public ProfileParameterType(string name, EParameterContentType contentType, IValueObject defaultValue, bool isUserParameter)
        {
            Name = name;
            ContentType = contentType;
            DefaultValue = defaultValue;
            IsUserParameter = isUserParameter;
            if (contentType == EParameterContentType.Container)
            {
                Children = new List<IProfileParameterType>();
            }
        }

        public string Name { get; }
        public EParameterContentType ContentType { get; }
        public bool IsUserParameter { get; }
        public IValueObject DefaultValue { get; }
        public IList<IProfileParameterType> Children { get; }

        /// <summary>
        /// Converts through a copy of DefaultValue; a container holds no value.
        /// </summary>
        public bool ValidateAndConvertValue(string inputValue, out IValueObject convertedValue, out string errorMessage)
        {
            convertedValue = DefaultValue == null ? null : DefaultValue.CreateCopy();
            if (convertedValue == null)
            {
                errorMessage = "A container holds no value.";
                return false;
            }
            return convertedValue.SetValue(inputValue, out errorMessage);
        }
    }

    public class ProfileParameter : IProfileParameter
    {
        public ProfileParameter(IProfileParameterType parameterType, IValueObject valueObject)
        {
            ParameterType = parameterType;
            ValueObject = valueObject;
            Children = new List<IProfileParameter>();
        }

        public IProfileParameterType ParameterType { get; }
        public IValueObject ValueObject { get; private set; }
        public IList<IProfileParameter> Children { get; }

        /// <summary>
        /// Converts value through the parameter type and keeps the result only when it is valid.
        /// </summary>
        public bool SetValue(string value, ISecurityProfile profile, out string errorMessage)
        {
            IValueObject convertedValue;
            if (!ParameterType.ValidateAndConvertValue(value, out convertedValue, out errorMessage))
            {
                return false;
            }
            ValueObject = convertedValue;
            return true;
        }

        public void AddChildParameter(IProfileParameter child)
        {
            Children.Add(child);
        }

        /// <summary>
        /// Adds a child type of that name to parentType and a child parameter of it holding value.
        /// </summary>
        public void AddChildParameter(IProfileParameterType parentType, string name, IValueObject value, bool readOnly, bool isUserParameter)
        {
            var childType = new ProfileParameterType(name, EParameterContentType.SimpleType, value.CreateCopy(), isUserParameter);
            parentType.Children.Add(childType);
            Children.Add(new ProfileParameter(childType, value));
        }
    }

    public class SecurityProfile : ISecurityProfile
    {
        public SecurityProfile(IEnumerable<IProfileParameter> parameters)
        {
            Parameters = new List<IProfileParameter>(parameters);
        }

        public IList<IProfileParameter> Parameters { get; }
    }
}
