/*
 * Reads an element's attributes into the properties of the same name.
 */
using System;
using System.Reflection;
using System.Xml.Linq;

namespace LabelFileLibrary
{
    /// <summary>
    /// Attributes reader
    /// </summary>
    internal static class Attributes
    {
        /// <summary>
        /// Set each public string property of the target from the attribute of the same name
        /// </summary>
        /// <param name="target">object to fill</param>
        /// <param name="element">element, may be null</param>
        /// <returns>the target</returns>
        internal static T Read<T>(T target, XElement element)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties())
            {
                if ((typeof(String) == property.PropertyType) && (null != property.GetSetMethod()))
                {
                    property.SetValue(target, (String)element?.Attribute(property.Name) ?? String.Empty);
                }
            }
            return target;
        }

        /// <summary>
        /// Read the IsTemplate attribute
        /// </summary>
        /// <param name="element">element</param>
        /// <returns>true if the element is a template</returns>
        internal static Boolean IsTemplate(XElement element)
        {
            return ((Boolean?)element.Attribute("IsTemplate")).GetValueOrDefault();
        }
    }
}
