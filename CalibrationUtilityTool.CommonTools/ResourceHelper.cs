using System;
using System.Reflection;

namespace CalibrationUtilityTool.CommonTools
{
    /// <summary>
    /// Resource Helper gets Resource from Resource type and Resource name
    /// </summary>
    public class ResourceHelper
    {
        /// <summary>
        /// Gets the resource lookup.
        /// </summary>
        /// <returns>The resource lookup.</returns>
        /// <param name="resourceType">Resource type.</param>
        /// <param name="resourceName">Resource name.</param>
        public static string GetResourceLookup(Type resourceType, string resourceName)
        {
            if (resourceType is Type && resourceName is string)
            {
                PropertyInfo staticProperty = resourceType.GetProperty(resourceName, BindingFlags.Public | BindingFlags.Static);
                if (staticProperty == null)
                {
                    throw new InvalidOperationException(
                        String.Format("Resource Type Does Not Have Property", new object[0]));
                }

                if (staticProperty.PropertyType != typeof(string))
                {
                    throw new InvalidOperationException(
                        String.Format("Resource Property is Not String Type", new object[0]));
                }

                return (string)staticProperty.GetValue(null, null);
            }
            else
            {
                return null;
            }
        }
    }
}
