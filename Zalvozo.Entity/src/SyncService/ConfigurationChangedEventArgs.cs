using System;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of the Configuration changed event.
    /// </summary>
    public class ConfigurationChangedEventArgs : EventArgs
    {
        // private members
        private readonly ConfigurationProperties changedProperties;
        /// <summary>
        /// Holds the whole configuration, not just the changed values. ChangedProperties tells
        /// which parts changed.
        /// </summary>
        private readonly Configuration configuration;

        /// <summary>
        /// Creates new instance of the class.
        /// </summary>
        /// <param name="configuration">Configuration with updated values.</param>
        /// <param name="changedProperties">Updated configuration properties.</param>
        public ConfigurationChangedEventArgs(Configuration configuration, ConfigurationProperties changedProperties)
        {
            // Neither argument is checked, so Configuration may be null.
            this.changedProperties = changedProperties;
            this.configuration = configuration;
        }

        #region Properties with getters only
        /// <summary>
        /// Returns the object's properties being updated.
        /// </summary>
        public ConfigurationProperties ChangedProperties { get { return changedProperties; } }

        /// <summary>
        /// Gets the configuration with updated values.
        /// </summary>
        public Configuration Configuration { get { return configuration; } }
        #endregion Properties with getters only
    }
}
