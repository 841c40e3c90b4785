using System;

namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Represents reference to the server object
	/// </summary>
	public class ObjectInformation
	{
		/// <summary>
		/// Creates class instance.
		/// </summary>
		/// <param name="objectId">Server object ID.</param>
		/// <param name="objectType">Object type.</param>
		public ObjectInformation(Guid objectId, ItemType objectType) : this(objectId, objectType, 0)
		{
		}


		/// <summary>
		/// Creates class instance.
		/// </summary>
		/// <param name="objectId">Server object ID.</param>
		/// <param name="objectType">Object type.</param>
		/// <param name="version">Object version.</param>
		public ObjectInformation(Guid objectId, ItemType objectType, int version)
		{
			this.objectId = objectId;
			this.objectType = objectType;
			this.version = version;
		}


		/// <summary>
		/// Creates class instance.
		/// </summary>
		/// <param name="item">Item to construct reference from.</param>
		public ObjectInformation(Item item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			// Version stays 0 for references built from an item.
			objectId = item.Id;
			objectType = item.Type;
		}
		#region public members

		/// <summary>
		/// Gets object ID.
		/// </summary>
		public Guid ObjectId
		{
			get
			{
				return objectId;
			}
		}

		/// <summary>
		/// Gets object type.
		/// </summary>
		public ItemType ObjectType
		{
			get
			{
				return objectType;
			}
		}


		/// <summary>
		/// Gets/sets server-side object version.
		/// </summary>
		public int Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		/// <summary>
		/// Returns string representation of the object.
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			return String.Format("{0}:{1}", objectType, objectId);
		}

		/// <summary>
		/// Compares the object information with another
		/// </summary>
		/// <param name="obj">The other information.</param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			ObjectInformation oi = obj as ObjectInformation;
			if (oi == null)
				return false;
			// Version is ignored, so two references to the same object with different versions are
			// equal.
			return (this.objectId == oi.objectId) && (this.objectType == oi.objectType);
		}

		/// <summary>
		/// Return the hash code.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashes only the id, consistent with Equals since equal references share an id.
			return this.objectId.GetHashCode();
		}

		/// <summary>
		/// Check if specified item equals the current one.
		/// </summary>
		/// <param name="item">Item to check.</param>
		/// <returns>True if items are same.</returns>
		public bool Equals(Item item)
		{
			if (item == null)
				return false;

			// Compares only id and type, the same rule as Equals(object).
			return (this.objectId == item.Id) && (this.objectType == item.Type);
		}
		#endregion

		#region private data

		int version;
		readonly Guid objectId;
		readonly ItemType objectType;
		#endregion
	}
}
