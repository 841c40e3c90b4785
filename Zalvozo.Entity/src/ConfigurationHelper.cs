using System;
using System.Globalization;

namespace Zalvozo.Entity
{
    /// <summary>
    /// Reads values from <see cref="Configuration.ConfigurationTable"/>.
    /// </summary>
    public static class ConfigurationHelper
    {
        /// <summary>
        /// Gets the value of the key converted to the type, or the default when the table is not
        /// set or lacks the key.
        /// </summary>
        public static object GetValue(string key, Type type, object defaultValue)
        {
            string value;
            if (Configuration.ConfigurationTable == null || !Configuration.ConfigurationTable.TryGetValue(key, out value))
                return defaultValue;

            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
