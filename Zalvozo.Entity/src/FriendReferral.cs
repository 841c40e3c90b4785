using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity
{
	/// <summary>
	/// Represents an object referred by a user.
	/// </summary>
	[Serializable]
	public sealed class FriendReferral : MailData
	{
		private readonly Guid objectId;
		private string objectName;
		private readonly ItemType objectType;
		private string objectSeiUrl;
		
		/// <summary>
		/// With this constructor the id stays Guid.Empty and the type stays at its default value.
		/// </summary>
		public FriendReferral()
		{}

		public FriendReferral(Item item)
		{
			objectId = item.Id;
			objectType = item.Type;
			// ObjectSeiUrl is not filled from the item and has to be set separately.
			objectName = item.Name;
		}

		/// <summary>
		/// An identifier of the object referred by a user.
		/// </summary>
		public Guid ObjectId
		{
			get { return objectId; }
		}

		/// <summary>
		/// A type of the object referred by a user.
		/// </summary>
		public ItemType ObjectType
		{
			get { return objectType; }
		}

		/// <summary>
		/// Friendly name of the refferred object.
		/// </summary>
		public string ObjectName
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Link to the referred object.
		/// </summary>
		public string ObjectSeiUrl
		{
			get { return objectSeiUrl; }
			set { objectSeiUrl = value; }
		}
	}
}
