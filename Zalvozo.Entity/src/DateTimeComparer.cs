using System;
using System.Collections;
using System.Collections.Generic;

namespace Zalvozo.Entity
{
    /// <summary>
    /// Comparer - just for compare
    /// </summary>
    public class DateTimeComparer : IEqualityComparer, IEqualityComparer<DateTime>
    {
        #region IEqualityComparer Members

        /// <summary>
        /// Comparer
        /// </summary>
        /// <param name="x">object 1</param>
        /// <param name="y">object 2</param>
        /// <returns></returns>
        public bool Equals(object x, object y)
        {
            // Both arguments must be DateTime. A null or another type throws on the unboxing cast.
            return Equals((DateTime)x, (DateTime)y);
        }

        /// <summary>
        /// Hash code of the value
        /// </summary>
        /// <param name="obj">object hash code</param>
        /// <returns>hash code</returns> 
        public int GetHashCode(object obj)
        {
            return GetHashCode((DateTime)obj);
        }

        #endregion

        #region IEqualityComparer<DateTime> Members

        public bool Equals(DateTime x, DateTime y)
        {
            // Equal when the two values match to the whole second; milliseconds and Kind are
            // ignored. For example, 10:00:00.100 equals 10:00:00.900.
            return x.Date == y.Date && x.Hour == y.Hour && x.Minute == y.Minute && x.Second == y.Second;
        }

        public int GetHashCode(DateTime obj)
        {
            // Ticks are truncated to the whole second, so values that are equal here also get
            // equal hash codes.
            return (obj.Ticks - obj.Ticks % TimeSpan.TicksPerSecond).GetHashCode();
        }

        #endregion

    }
}
