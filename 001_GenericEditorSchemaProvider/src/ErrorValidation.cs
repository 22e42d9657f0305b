/*
 * Keeps one error message per element name and exposes them through IDataErrorInfo, so a WPF
 * binding that asks for a property's error gets that element's message or an empty string.
 * AddError keeps the first message given for a name and ignores later ones until RemoveError
 * clears that name. IsValid is true only while no message is stored.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GenericEditorSchemaProvider
{
    public class ErrorValidation : IDataErrorInfo
    {
        Dictionary<string, string> _validationList;

        public ErrorValidation()
        {
            _validationList = new Dictionary<string, string>();
        }

        public void AddError(string elementName, string errorMessage)
        {
            if(!_validationList.ContainsKey(elementName))
            {
                _validationList.Add(elementName, errorMessage);
            }
        }

        public void RemoveError(string elementName)
        {
            if(_validationList.ContainsKey(elementName))
            {
                _validationList.Remove(elementName);
            }
        }

        //--------------------------------------------------------------------------------
        public bool IsValid
        {
            get
            {
                if(_validationList.Count > 0)
                    return false;
                
                return true;
            }
        }

        //--------------------------------------------------------------------------------
        public override string ToString()
        {
            // Messages are joined with no separator, in the dictionary's enumeration order, so
            // "a." and "b." give "a.b.".
            return string.Join("", _validationList.Values);
        }

        //--------------------------------------------------------------------------------
        #region IDataErrorInfo
        public string Error
        {
            get
            {
                return ToString();
            }
        }

        public string this[string propertyName]
        {
            get
            {
                // A name with no stored message yields an empty string, which IDataErrorInfo
                // consumers read as no error.
                if (_validationList.ContainsKey(propertyName))
                {
                    return _validationList[propertyName];
                }

                return string.Empty;
            }
        }
        #endregion
    }
}
