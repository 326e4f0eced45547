using Vector.SecurityManagerConfigurator;
using System.Collections.Generic;

namespace Vector.SecuritySource
{
    /// <summary>
    /// This IProfileParameterType is used as template for the "AnySimpleType" key pair in the security profile.
    /// It defines the IProfileParameterType-specific values. The IProfileParameter values are set when 
    /// creating the IProfileParameter.
    /// </summary>
    public class ParTypeKeyPair : IProfileParameterType
    {
        /// <summary>
        /// Name of the parameter type
        /// </summary>
        public string Name
        {
            get { return "Symmetric key pair"; }
        }

        /// <summary>
        /// Content type of this parameter type, ie. if this is a container or normal parameter [ref: EParameterContentType]
        /// </summary>
        public EParameterContentType ContentType
        {
            get { return EParameterContentType.Container; }
        }

        /// <summary>
        /// Type handle of this parameter type -- this is a unique number assigned for each IProfileParameterType
        /// </summary>
        public uint TypeHandle
        {
            // Keep this constant. The template base identifies parameter types by TypeHandle, and
            // the child handles below have the same role.
            get { return 0x1BD02B69; }
        }

        /// <summary>
        /// Category under which the IProfileParameterType is summarized
        /// </summary>
        public string Category
        {
            get { return "Key Data"; }
        }

        /// <summary>
        /// True, if this ist a parameter, which the user may add, false if this is read-only 
        /// information. when creating the profile
        /// </summary>
        public bool IsUserParameter
        {
            get { return true; }
        }

        /// <summary>
        /// True if only one parameter instance may exist while migrating profiles or using wizards --
        /// false if several instances may exist
        /// </summary>
        public bool SingleInstance
        {
            // Several key pairs may exist. Each of the two children is single instance, so each
            // pair holds one Data ID and one key.
            get { return false; }
        }

        /// <summary>
        /// Property is a hint for the UI, which child to use as a value in the case, that the parameter has 
        /// children and the user want's to create a parameter of this type. 
        /// </summary>
        public string ChildForValuePreview
        {
            get { return null; }
        }

        /// <summary>
        /// Default (template value) for this IProfileParameterType
        /// </summary>
        public IValueObject DefaultValue
        {
            get { return null; }
        } 

        /// <summary>
        /// List of IProfileTemplateParameter's as children.
        /// </summary>
        public IList<IProfileParameterType> Children
        {
            get { return children; }
        }
        /// <summary>
        /// Built once in the constructor. Children returns this same list, so anything a caller
        /// adds to it becomes part of this type.
        /// </summary>
        private List<IProfileParameterType> children;
        
        public bool Visible
        {
            get { return true; }
        }


        /// <summary>
        /// Returns if input is valid, converts the input into the value IValueObject if valid -- returns an 
        /// error message if not
        /// </summary>
        public bool ValidateAndConvertValue(string inputValue, out IValueObject convertedValue, out string errorMessage)
        {
            convertedValue = null; //no value, since hiearchical parameter created
            errorMessage = "Validation logic not implemented.";

            return false;
        }

        /// <summary>
        /// The child order is fixed: Data ID at index 0, AES key at index 1. AddParameter_KeyPair
        /// reads Children[0] and Children[1] by position, so reordering or inserting a child swaps
        /// labels, validators and entered values.
        /// </summary>
        public ParTypeKeyPair(IValueObjectFactory valueObjectFactory)
        {
            children = new List<IProfileParameterType>();
            children.Add(new ParTypeDataId(valueObjectFactory));
            children.Add(new ParTypeAES_Key(valueObjectFactory));
        }

        /// <summary>
        /// Simple-type child. Its validation is delegated to the value object that the factory
        /// creates as DefaultValue.
        /// </summary>
        private class ParTypeDataId : IProfileParameterType
        {
            internal ParTypeDataId(IValueObjectFactory valueObjectFactory)
            {
                DefaultValue = valueObjectFactory.CreateValueObjectDataID(0);
            }

            public string Name
            {
                get { return "Data ID"; }
            }
            public EParameterContentType ContentType
            {
                get { return EParameterContentType.SimpleType; }
            }
            public uint TypeHandle
            {
                get { return 0xDF963841; }
            }
            public string Category
            {
                get { return "";}
            }
            public bool IsUserParameter
            {
                get { return true; }
            }
            public bool SingleInstance
            {
                get { return true; }
            }
            public string ChildForValuePreview
            {
                get { return null; }
            }
            public IValueObject DefaultValue { get; private set;}

            public IList<IProfileParameterType> Children
            {
                get { return null; }
            }
            /// <summary>
            /// SetValue is applied to CreateCopy() of DefaultValue, not to DefaultValue itself, so
            /// the template default is not the object that receives user input.
            /// </summary>
            public bool ValidateAndConvertValue(string inputValue, out IValueObject convertedValue, out string errorMessage)
            {
                //use convert method of DefaultValue, its easy
                var newValueObject = DefaultValue.CreateCopy();
                var retVal = newValueObject.SetValue(inputValue, out errorMessage);
                convertedValue = newValueObject; //even if invalid !!! Do not discard this since the UI could use the converted value even if invalid (for preview),
                return retVal;
            }
            public bool Visible
            {
                get {return true;}
            }

        }

        /// <summary>
        /// Array-type child holding the key. DefaultValue must be a byte block, because validation
        /// casts its copy to IValueObjectByteBlock.
        /// </summary>
        private class ParTypeAES_Key : IProfileParameterType
        {
            internal ParTypeAES_Key(IValueObjectFactory valueObjectFactory)
            {
                DefaultValue = valueObjectFactory.CreateValueObjectByteBlock(new byte[] { 0x00, 0x00, 0x00, 0x00 , 0x00 , 0x00, 0x00, 0x00 , 0x00, 0x00, 0x00, 0x00 , 0x00, 0x00, 0x00, 0x00 }, 16, 16);
            }

            public string Name
            {
                get { return "AES Key"; }
            }
            public EParameterContentType ContentType
            {
                get { return EParameterContentType.ArrayType; }
            }
            public uint TypeHandle
            {
                get { return 0x3FC8853B; }
            }
            public string Category
            {
                get { return ""; }
            }
            public bool IsUserParameter
            {
                get { return true; }
            }
            public bool SingleInstance
            {
                get { return true; }
            }
            public string ChildForValuePreview
            {
                get { return null; }
            }

            /// <summary>
            /// Must be set in constructor via valueObjectFactory.CreateValueObjectByteBlock();
            /// </summary>
            public IValueObject DefaultValue {get; set;}
            
            public IList<IProfileParameterType> Children
            {
                get { return null; }
            }
            public bool Visible
            {
                get {return true;}
            }
            /// <summary>
            /// inputValue must not be null, because Trim() is called on it first. Leading and
            /// trailing whitespace is tolerated, inner spaces are not.
            /// </summary>
            public bool ValidateAndConvertValue(string inputValue, out IValueObject convertedValue, out string errorMessage)
            {
                //use convert method of DefaultValue, its easy
                inputValue = inputValue.Trim();
                // Only one prefix is removed. For example, "0x0x..." keeps "0x" and then fails the
                // pattern below.
                if (inputValue.StartsWith("0x") || inputValue.StartsWith("0X"))
                {   //cut it, cause SetValue does not understand it.
                    inputValue = inputValue.Remove(0, 2);
                }
                // Exactly 32 hex digits encode 16 bytes, which is 128 bits. Shorter input is
                // rejected, not padded: "ABCD" fails, and so do 31 or 33 digits.
                if (!System.Text.RegularExpressions.Regex.IsMatch(inputValue, @"^[0-9A-Fa-f]{32}$")) //no hex
                {
                    // On a format error no value object is returned, unlike a SetValue failure
                    // below, which still hands back the copy.
                    convertedValue = null;
                    errorMessage = Properties.Strings.AddParameterAESKeyRequirements;
                    return false;
                }
                var newValueObject = DefaultValue.CreateCopy() as IValueObjectByteBlock;
                var retVal = newValueObject.SetValue(inputValue, out errorMessage);
                // Both branches return the copy together with the SetValue result, so the UI can
                // preview the value even when SetValue rejects it.
                if (retVal)
                {   //if success, return the new value object -- does not matter if DlgParameter is in add or edit mode.
                    convertedValue = newValueObject; 
                    return retVal;
                }
                else
                {   //if not success, return the value object and the error message
                    convertedValue = newValueObject;
                    return retVal;
                }
            }
        }
    }
}
