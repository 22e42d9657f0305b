using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace GenericEditorSchemaProvider
{
    /// <summary>
    /// Layout settings of a control from the uicontrol-props attribute, written as
    /// "Name:value;Name:value" with property names of the control, e.g. "Width:200;Margin:0,3,0,0".
    /// </summary>
    public class SecdUIProperties
    {
        private Dictionary<string, string> _properties = new Dictionary<string, string>();

        public void Init(string strUIControlProps)
        {
            foreach (string strProperty in strUIControlProps.Split(';'))
            {
                int iIndexOfColon = strProperty.IndexOf(':');
                if (iIndexOfColon > 0)
                {
                    _properties[strProperty.Substring(0, iIndexOfColon).Trim()] = strProperty.Substring(iIndexOfColon + 1).Trim();
                }
            }
        }

        /// <summary>
        /// Sets each named property the control has, converting the text to the property's type;
        /// names the control does not have are skipped.
        /// </summary>
        public void Apply(FrameworkElement target)
        {
            if (target == null)
                return;

            foreach (KeyValuePair<string, string> property in _properties)
            {
                PropertyInfo propertyInfo = target.GetType().GetProperty(property.Key);
                if (propertyInfo != null && propertyInfo.CanWrite)
                {
                    propertyInfo.SetValue(target, TypeDescriptor.GetConverter(propertyInfo.PropertyType).ConvertFromInvariantString(property.Value), null);
                }
            }
        }
    }
}
