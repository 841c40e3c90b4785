/*
 * Supplies IsFlaggedPredicate as an IFinder, so finder chains keep only flagged items. Each read
 * builds a new delegate.
 */
using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService.Filtration
{
    public class IsFlaggedFinder
        : IFinder
    {
        #region IFinder Members

        public Predicate<Item> FindPredicate
        {
            get { return new Predicate<Item>(Predicates.IsFlaggedPredicate); }
        }

        #endregion
    }
}
