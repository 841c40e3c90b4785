/*
 * Declares five attributes that apply only to properties. Four of them carry an optional name
 * override, and ZalvozoAnywhereAttribute can also carry an equality comparer.
 * ZalvozoSecurityAttribute carries only a string crypter, as used on Configuration's password and
 * proxy credential properties. Each comparer or crypter is created once, in the attribute
 * constructor, from the Type it is given.
 */
using System;
using System.Collections;

using Zalvozo.Util;

namespace Zalvozo.Entity
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ZalvozoAnywhereAttribute : Attribute
    {
        private readonly string nameOverride;
        private readonly IEqualityComparer comparer;

        public ZalvozoAnywhereAttribute() {}

        public ZalvozoAnywhereAttribute(Type type) : this(null, type) {}

        public ZalvozoAnywhereAttribute(string nameOverride) : this(nameOverride, null) { }

        /// <summary>
        /// A type that does not implement IEqualityComparer, or a null type, leaves Comparer null
        /// without raising an error. Passing true to CreateInstance also accepts a non-public
        /// parameterless constructor. For example, typeof(DateTimeComparer) gives a comparer that
        /// treats times within the same second as equal.
        /// </summary>
        public ZalvozoAnywhereAttribute(string nameOverride, Type equalityComparerType)
        {
            this.nameOverride = nameOverride;
            if (typeof(IEqualityComparer).IsAssignableFrom(equalityComparerType))
                comparer = (IEqualityComparer)Activator.CreateInstance(equalityComparerType, true);
        }

        /// <summary>
        /// Null when the attribute was built without an override.
        /// </summary>
        public string Name
        {
            get { return nameOverride; }
        }

        public IEqualityComparer Comparer
        {
            get { return comparer; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ZalvozoAssociatedAttribute : Attribute
    {
        private readonly string nameOverride;

        public ZalvozoAssociatedAttribute() {}
        public ZalvozoAssociatedAttribute(string nameOverride)
        {
            this.nameOverride = nameOverride;
        }

        public string Name
        {
            get { return nameOverride; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ZalvozoEditableAttribute : Attribute
    {
        private readonly string nameOverride;

        public ZalvozoEditableAttribute() { }
        public ZalvozoEditableAttribute(string nameOverride)
        {
            this.nameOverride = nameOverride;
        }

        public string Name
        {
            get { return nameOverride; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ZalvozoRequiredAttribute : Attribute
    {
        private readonly string nameOverride;

        public ZalvozoRequiredAttribute() { }
        public ZalvozoRequiredAttribute(string nameOverride)
        {
            this.nameOverride = nameOverride;
        }

        public string Name
        {
            get { return nameOverride; }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ZalvozoSecurityAttribute : Attribute
    {
        private readonly ICrypter<string> crypter;

        public ZalvozoSecurityAttribute(Type type)
        {
            // Applies the same check as ZalvozoAnywhereAttribute: a type that is not an
            // ICrypter<string>, or null, leaves Crypter null, so code reading the attribute must
            // allow for that.
            if (typeof(ICrypter<string>).IsAssignableFrom(type))
                crypter = (ICrypter<string>)Activator.CreateInstance(type, true);
        }

        public ICrypter<string> Crypter
        {
            get { return crypter; }
        }
    }
}
