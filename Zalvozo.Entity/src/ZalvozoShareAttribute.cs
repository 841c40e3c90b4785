using System;

namespace Zalvozo.Entity
{
	/// <summary>
	/// This attribute is used to control the translation of a string value for a uri so the uri is properly encoded.
	/// <para>Use this attribute on each of the accessors for a uri string value.</para></summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ZalvozoShareAttribute : Attribute
	{
		private readonly string nameOverride;
		private readonly bool isEncodeRequired;

		/// <summary>
		/// Leaves Name null and encoding off, so values pass through unchanged.
		/// </summary>
		public ZalvozoShareAttribute()
		{
		}

		public ZalvozoShareAttribute(bool isEncodeRequired) : this(null, isEncodeRequired)
		{
		}

		public ZalvozoShareAttribute(string nameOverride) : this(nameOverride, false)
		{
		}

		public ZalvozoShareAttribute(string nameOverride, bool isEncodeRequired)
		{
			this.nameOverride = nameOverride;
			this.isEncodeRequired = isEncodeRequired;
		}

		public string Name
		{
			get { return nameOverride; }
		}

		public object GetEncodedValue(object value)
		{
			if (isEncodeRequired && value is string)
			{
				// Throws UriFormatException for relative or malformed strings. Null never reaches
				// here because the is-check rejects it.
				var uri = new Uri((string) value);
				return uri.AbsoluteUri;
			}

			return value;
		}
	}
}
