using System;
using System.Xml;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService.Events
{
    /// <summary>
    /// Arguments of the ObjectProperties event.
    /// </summary>
    public class ObjectPropertiesEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are set once and never replaced.
        /// </summary>
        private readonly Item item;
        /// <summary>
        /// Holds a live XmlElement reference, so handlers that change it change the shared
        /// document.
        /// </summary>
        private readonly XmlElement xmlProperties;

        /// <summary>
        /// Creates new instance of the class.
        /// Used for pre-defined objects.
        /// </summary>
        /// <param name="item">The object with the given preperties.</param>
        /// <param name="xmlProperties">Xml node with object's properties.</param>
        public ObjectPropertiesEventArgs(Item item, XmlElement xmlProperties)
        {
            // Neither argument is checked, so either value may be null.
            this.item = item;
            this.xmlProperties = xmlProperties;
        }

        #region Properties with getters only
        /// <summary>
        /// Returns the object with the given preperties.
        /// </summary>
        public Item Item { get { return item; } }

        /// <summary>
        /// Returns the xml node with object's properties.
        /// </summary>
        public XmlElement XmlProperties { get { return xmlProperties; } }
        #endregion Properties with getters only
    }
}
