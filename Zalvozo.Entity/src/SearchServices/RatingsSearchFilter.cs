/*
 * Pairs a RatingFilterType with a non-negative threshold for search; Value starts at 0.
 */
using System;

namespace Zalvozo.Entity.SearchServices
{
    public sealed class RatingsSearchFilter
    {
        private double value;
        private RatingFilterType ratingFilterType;

        public RatingFilterType RatingFilterType
        {
            get
            {
                return ratingFilterType;
            }
            set
            {
                ratingFilterType = value;
            }
        }

        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                // Negative values throw. NaN passes, since NaN < 0 is false.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                // Inside a setter, value names the incoming argument, so this. is needed to reach
                // the field.
                this.value = value;
            }
        }
    }
}
