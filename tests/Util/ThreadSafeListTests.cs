/*
 * Checks ThreadSafeList, which keeps each item once in insertion order. Add ignores a duplicate,
 * TryAdd reports it by returning false, and Reset replaces the whole content. Every method that
 * changes the list refuses null.
 */
using System;
using Xunit;
using Zalvozo.Util.Threading;

namespace Zalvozo.Tests.Util
{
    public class ThreadSafeListTests
    {
        [Fact]
        public void ItemsAreKeptOnceAndReplacedOrRemoved()
        {
            ThreadSafeList<string> list = new ThreadSafeList<string>(4);

            list.Add("a");
            // Adding "a" again leaves one copy and throws no exception.
            list.Add("a");
            Assert.True(list.TryAdd("b"));
            // TryAdd returns false when the item is already present.
            Assert.False(list.TryAdd("b"));
            // GetSnapshot returns items in the order they were first added.
            Assert.Equal(new[] { "a", "b" }, list.GetSnapshot());
            list.Remove("a");
            Assert.Equal(new[] { "b" }, list.GetSnapshot());
            // Reset replaces the whole content, so "b" is gone afterwards.
            list.Reset(new[] { "c", "d", "e" });
            Assert.Equal(new[] { "c", "d", "e" }, list.GetSnapshot());
            Assert.Equal(3, list.Count);
        }

        [Fact]
        public void NullItemsAreRefused()
        {
            ThreadSafeList<string> list = new ThreadSafeList<string>();

            // A new list gives an empty snapshot rather than null.
            Assert.Empty(list.GetSnapshot());
            Assert.Throws<ArgumentNullException>(() => list.Add(null));
            Assert.Throws<ArgumentNullException>(() => list.TryAdd(null));
            Assert.Throws<ArgumentNullException>(() => list.Remove(null));
            Assert.Throws<ArgumentNullException>(() => list.Reset(null));
        }
    }
}
