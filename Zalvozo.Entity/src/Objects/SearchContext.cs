/*
 * Holds an item type and id in an object that remoting passes by reference.
 */
using System;

namespace Zalvozo.Entity.Objects
{
	/// <remarks/>
	public class SearchContext : MarshalByRefObject
	{
		private ItemType typeField;

        private Guid idField;

        /// <remarks/>
		public ItemType Type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}

        /// <remarks/>
		public Guid Id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}

        /// <summary>
        /// Returning null gives the object an infinite lease, so the remoting lease manager never
        /// expires it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

	}
}
