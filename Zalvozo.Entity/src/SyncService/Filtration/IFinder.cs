/*
 * Implementers expose a Predicate over Item that callers can apply to test items.
 */
using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService.Filtration
{
    public interface IFinder
    {
        Predicate<Item> FindPredicate { get; }
    }
}
