/*
 * Checks the helpers that the entity attributes expose: date comparison to the whole second, URL
 * encoding of shared values and a reversible crypter for secured properties.
 */
using System;
using System.Reflection;
using Xunit;
using Zalvozo.Entity;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Tests.Entity
{
    public class AttributeTests
    {
        [Fact]
        public void DateTimeComparerCountsWholeSeconds()
        {
            DateTimeComparer comparer = new DateTimeComparer();
            // The two times are 100 ms and 900 ms past the same second, so they fall in one whole
            // second; adding a full second crosses into the next.
            DateTime time = new DateTime(2020, 1, 2, 10, 0, 0, 100);

            Assert.True(comparer.Equals(time, time.AddMilliseconds(800)));
            Assert.Equal(comparer.GetHashCode(time), comparer.GetHashCode(time.AddMilliseconds(800)));
            Assert.False(comparer.Equals((object)time, (object)time.AddSeconds(1)));
        }

        [Fact]
        public void PropertyAttributesGiveTheirHelpers()
        {
            ZalvozoAnywhereAttribute anywhere = Attribute<ZalvozoAnywhereAttribute>(typeof(Item), "DateCreated");
            ZalvozoShareAttribute share = Attribute<ZalvozoShareAttribute>(typeof(Bookmark), "Url");
            ZalvozoSecurityAttribute security = Attribute<ZalvozoSecurityAttribute>(typeof(Configuration), "ProxyServerUserPass");

            Assert.IsType<DateTimeComparer>(anywhere.Comparer);
            Assert.Equal("http://example.org/a%20b", share.GetEncodedValue("http://example.org/a b"));
            // Values that are not strings come back unchanged.
            Assert.Equal(5, share.GetEncodedValue(5));
            // The encrypted text must differ from the plain text and decrypt back to it.
            Assert.NotEqual("secret", security.Crypter.Encrypt("secret"));
            Assert.Equal("secret", security.Crypter.Decrypt(security.Crypter.Encrypt("secret")));
            Assert.NotNull(Attribute<ZalvozoSecurityAttribute>(typeof(Configuration), "Password").Crypter);
        }

        private static T Attribute<T>(Type type, string property) where T : Attribute
        {
            // Takes the first matching attribute, inherited ones included; a missing property or
            // attribute makes this helper throw rather than return null.
            return (T)type.GetProperty(property).GetCustomAttributes(typeof(T), true)[0];
        }
    }
}
