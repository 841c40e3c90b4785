/*
 * Selects items out of communities or item lists. An ItemFilter instance holds named
 * FilterProperty entries, an optional list of allowed ItemType values, an operand for string
 * matching and an And/Or condition. The instance Filter flattens each community's descendants and
 * passes every item to ApplyFilters, which calls ApplyFilter once per property. The static Filter
 * overloads ignore instance state and narrow items with predicates or IFinder objects. Setters and
 * the filter-editing methods raise FilterChanged, but edits made directly on the lists returned by
 * FilterProperties or ItemTypes do not.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Zalvozo.Entity.Objects;

using FilterValues = System.Collections.Specialized.NameValueCollection;

/// <summary>
/// Type of structure of filters for filtering.
/// </summary>
public enum FilterOperand
{
    /// <summary>
    /// Exact match of compared values.
    /// </summary>
    Strong,
    
    /// <summary>
    /// Contains values.
    /// </summary>
    Contains,

    /// <summary>
    /// Starts with compared values.
    /// </summary>
    StartsWith
}

/// <summary>
/// Condition between filters.
/// </summary>
public enum FilterCondition
{
    /// <summary>
    /// Condition -> AND.
    /// </summary>
    And,

    /// <summary>
    /// Condition -> OR.
    /// </summary>
    Or
}

namespace Zalvozo.Entity.SyncService.Filtration
{
    /// <summary>
    /// Item filter.
    /// </summary>
    public class ItemFilter
        : MarshalByRefObject
    {
        #region Fields

        // Delegate that supports filter change event.
        private EventHandler filterChanged;

        // Filter for subitems.
        private List<FilterProperty> filterProperties;
        
        // Possible type of subitems.
        private List<ItemType> itemTypes;
        
        // Type of structure for filters.
        private FilterOperand filterOperand = FilterOperand.Contains;
        
        // Condition for filters.
        private FilterCondition filterCondition;

        #endregion

        #region Events

        /// <summary>
        /// Filter changed event.
        /// </summary>
        public event EventHandler FilterChanged
        {
            // MethodImplOptions.Synchronized makes add and remove lock on this instance, so
            // concurrent subscribers do not overwrite each other's delegate combination.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { filterChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { filterChanged -= value; }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Leaves both lists null; the FilterProperties and ItemTypes getters create them on first
        /// access.
        /// </summary>
        public ItemFilter()
        {
        }
        /// <summary>
        /// Keeps the caller's list object itself, so later changes through either reference are
        /// seen by both. Null is allowed and is replaced lazily by the getter.
        /// </summary>
        public ItemFilter(List<FilterProperty> filterProperties)
        {
            this.filterProperties = filterProperties;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Available filter for subitems.
        /// </summary>
        public List<FilterProperty> FilterProperties
        {
            // Creates an empty list on first read, so callers never receive null, even after
            // setting the property to null.
            get 
            {
                if (filterProperties == null)
                {
                    filterProperties = new List<FilterProperty>();
                }
                return filterProperties; 
            }
            set 
            { 
                filterProperties = value;
                // Raised after the assignment so handlers read the new value. Every setter below
                // follows the same order.
                if (filterChanged != null)
                {
                    filterChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Available subitems.
        /// </summary>
        public List<ItemType> ItemTypes
        {
            // An empty list means no type restriction in ApplyFilter; a non-empty list rejects
            // items whose Type is not in it.
            get 
            {
                if (this.itemTypes == null)
                {
                    this.itemTypes = new List<ItemType>();
                }
                return this.itemTypes; 
            }
            set 
            { 
                this.itemTypes = value;
                if (filterChanged != null)
                {
                    filterChanged(this, new EventArgs());
                }
            }
        }

        public bool ContainsFlagFilter
        {
            get
            {
                // True only when an IsFlagged entry exists (name matched case-insensitively) and
                // holds a bool. An entry holding the string "true" counts as absent.
                return (this["IsFlagged"] is Boolean);
            }
        }

        /// <summary>
        /// Available condition for applying filters.
        /// </summary>
        public FilterCondition FilterCondition
        {
            // Defaults to And, the first enum member, because the field has no initializer.
            get { return filterCondition; }
            set 
            { 
                filterCondition = value;
                if (filterChanged != null)
                {
                    filterChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Available type of structure of filters.
        /// </summary>
        public FilterOperand FilterOperand
        {
            // Starts as Contains from the field initializer. It only affects the name,
            // description, tooltip and url filters, through CompareStringsMatch.
            get { return filterOperand; }
            set 
            { 
                filterOperand = value;
                if (filterChanged != null)
                {
                    filterChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Indexer return filter value of defined property.
        /// </summary>
        /// <param name="propertyName">Name of property for what need return filter value.</param>
        /// <returns>Filter value by defined property.</returns>
        public object this[string propertyName]
        {
            get
            {
                // Returns null both when no entry has this name and when the entry's value is
                // null, so callers cannot tell these cases apart.
                FilterProperty filter = FindFilterProperty(propertyName);
                if (filter == null)
                {
                    return null;
                }

                return filter.Value;
            }
            set
            {
                // Delegates to SetFilter, so a null or empty name is ignored without raising the
                // event.
                SetFilter(propertyName, value);
            }
        }

        #endregion

        #region Static Properties

        public static ItemFilter DefaultFilter
        {
            get
            {
                // Builds a new instance on every read, with one IsFlagged = true entry and the
                // default And and Contains settings, so changes to it reach no other caller.
                ItemFilter filter = new ItemFilter();
                
                FilterProperty flagFilter = new FilterProperty("IsFlagged", true);
                // The private overload appends without a name lookup; the list is still empty
                // here, so no second IsFlagged entry can arise.
                filter.SetFilter(flagFilter);
                
                return filter;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets all filters.
        /// </summary>
        public void ClearFilters()
        {
            // Goes through the properties so a null list is created before Clear. The list objects
            // are kept, so outside references see them emptied, and the event fires once for both
            // clears.
            this.FilterProperties.Clear();
            this.ItemTypes.Clear();
            if (filterChanged != null)
            {
                filterChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Sets filter for subitems in List with the name matching the specified filter.
        /// </summary>
        /// <param name="propertyName">Filter name.</param>
        /// <param name="value">Filter value.</param>
        public void SetFilter(string propertyName, object value)
        {
            if (!string.IsNullOrEmpty(propertyName))
            {
                // Lookup is case-insensitive: setting "Name" after "name" updates the existing
                // entry instead of adding a second one.
                FilterProperty filter = FindFilterProperty(propertyName);
                if (filter == null)
                {
                    filter = new FilterProperty(propertyName, value);
                    this.FilterProperties.Add(filter);
                }
                else
                {
                    // The FilterProperty.Value setter needs a non-empty name, which a matched
                    // entry always has because it equalled propertyName.
                    filter.Value = value;
                }

                // Raised for both an add and an update, even when the value did not change.
                if (filterChanged != null)
                {
                    filterChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Deletes filter of List of subitems with the name matching the specified filter.
        /// </summary>
        /// <param name="propertyName">Filter name.</param>
        /// <param name="value">Filter value.</param>
        public void RemoveFilter(string propertyName, object value)
        {
            if (!string.IsNullOrEmpty(propertyName))
            {
                // Only the first entry whose name matches is removed, and the event fires only
                // when one was found.
                FilterProperty filter = FindFilterProperty(propertyName);
                if (filter != null)
                {
                    FilterProperties.Remove(filter);
                    if (filterChanged != null)
                    {
                        filterChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Filters RSS feed channel objects by filters and puts the result in List.
        /// </summary>
        /// <param name="sourceList">List of RSS feed channel objects, which need to be filtered.</param>
        /// <returns>List of filtered items.</returns>
        public List<Item> Filter(List<Community> sourceList)
        {
            // A null source gives an empty list. Each community contributes its descendants in
            // depth-first order, and only the items for which ApplyFilters returns non-null are
            // kept.
            List<Item> result = new List<Item>();
            if (sourceList != null)
            {
                List<Item> sourceItems;
                Item newItem;

                foreach (Community community in sourceList)
                {
                    sourceItems = GetCommunityItems(community);
                    foreach (Item item in sourceItems)
                    {
                        newItem = ApplyFilters(item);
                        if (newItem != null)
                        {
                            result.Add(newItem);
                        }
                    }
                }
            }
            return result;
        }

        public static List<Item> Filter(
              List<Community> sourceList
            , Predicate<Item> predicate)
        {
            List<Item> result = new List<Item>();
            if (sourceList == null
                || predicate == null)
            {
                // A null source or predicate yields an empty list instead of an exception.
                return result;
            }

            List<Item> items;

            foreach (Community community in sourceList)
            {
                items = ItemFilter.GetCommunityItems(community);
                result.AddRange(items.FindAll(predicate));
            }

            return result;
        }

        public static List<Item> Filter(
              List<Community> sourceList
            , IFinder finder)
        {
            if (sourceList == null
                || finder == null)
            {
                return new List<Item>(0);
            }

            // Wraps the single finder so the list overload applies it. A finder whose
            // FindPredicate is null then yields an empty result.
            List<IFinder> finders = new List<IFinder>(1);
            finders.Add(finder);

            return Filter(sourceList, finders);
        }

        public static List<Item> Filter(
              List<Community> sourceList
            , List<IFinder> finders)
        {
            List<Item> result = new List<Item>();
            if (sourceList == null
                || finders == null)
            {
                return result;
            }

            List<Item> all;
            List<Item> find;
            

            foreach (Community community in sourceList)
            {
                all = ItemFilter.GetCommunityItems(community);

                foreach (IFinder finder in finders)
                {
                    if(finder.FindPredicate == null)
                    {
                        // A null predicate from any finder discards everything gathered so far,
                        // including items from earlier communities, and returns an empty list.
                        return new List<Item>(0);
                    }

                    if (all.Count == 0)
                    {
                        // Once no items are left, later finders cannot add any back. The break
                        // only leaves this community's finder loop.
                        break;
                    }

                    // Each pass narrows the previous result, so finders combine as AND: with
                    // IsFlaggedPredicate and then IsBookmarkPredicate, only flagged bookmarks
                    // remain.
                    all = all.FindAll(finder.FindPredicate);
                }
                result.AddRange(all);
            }

            return result;
        }

        /// <summary>
        /// Filters items by filters and puts the result in List.
        /// </summary>
        /// <param name="sourceList">List of subitems, which need to be filtered.</param>
        /// <returns>List of filtered items.</returns>
        public static List<Item> Filter(
              List<Item> sourceList
            , Predicate<Item> predicate)
        {
            List<Item> result = new List<Item>();

            if (sourceList == null
                || predicate == null)
            {
                return result;
            }
           
            // FindAll returns a new list, so the caller's list is left unchanged.
            return sourceList.FindAll(predicate);
        }

        public static List<Item> Filter(
              List<Item> sourceList
            , IFinder finder)
        {
            List<Item> result = new List<Item>();

            if (sourceList == null
                || finder == null)
            {
                return result;
            }

            // Capacity 0 only sets the starting size; Add grows the list to hold the finder.
            List<IFinder> finders = new List<IFinder>(0);
            finders.Add(finder);

            return Filter(sourceList, finders);
        }

        public static List<Item> Filter(
              List<Item> sourceList
            , List<IFinder> finders)
        {
            List<Item> result = new List<Item>();

            if (sourceList == null
                || finders == null)
            {
                return result;
            }

            // Copied so that an empty finders list still returns a new list rather than sourceList
            // itself.
            List<Item> temp = new List<Item>(sourceList);

            foreach (IFinder finder in finders)
            {
                if(finder.FindPredicate == null)
                {
                    return new List<Item>(0);
                }

                if(temp.Count == 0)
                {
                    break;
                }

                temp = temp.FindAll(finder.FindPredicate);
            }
            
            return temp;
        }

        /// <summary>
        /// Sets filter for items.
        /// </summary>
        /// <param name="filterProperty">FilterProperty.</param>
        private void SetFilter(FilterProperty filterProperty)
        {
            if (filterProperty != null)
            {
                // Appends without looking for an entry with the same name. If a second one is
                // added, FindFilterProperty and the indexer only ever see the first.
                FilterProperties.Add(filterProperty);
                if (filterChanged != null)
                {
                    filterChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Filters items by applying filters.
        /// </summary>
        /// <param name="item">Item, which need to be filtered.</param>
        /// <returns>Filtered items.</returns>
        private Item ApplyFilters(Item item)
        {
            Item result = item;
            // With no properties, the item is returned unchanged, so an empty filter keeps every
            // item. In that case ItemTypes is never consulted, because the type check lives inside
            // ApplyFilter.
            if (this.filterProperties != null)
            {
                foreach (FilterProperty filter in filterProperties)
                {
                    result = ApplyFilter(item, filter);
                    // Each filter tests the item itself. With And, the first failing filter ends
                    // the loop with null. With Or, the first match ends it.
                    if (filterCondition == FilterCondition.And)
                    {
                        if (result != null)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (result != null)
                        {
                            break;
                        }
                    }
                }
            }
            // Under Or, if no filter matched, result holds the last filter's null. Example: Or
            // with name "news" and IsFlagged true keeps an unflagged item named "World News",
            // because the name filter matches first.
            return result;
        }

        /// <summary>
        /// Filters items.
        /// </summary>
        /// <param name="item">Item, which need to be filtered.</param>
        /// <param name="filterProperty">Filtration.</param>
        /// <returns>Filtered items.</returns>
        private Item ApplyFilter(Item item, FilterProperty filterProperty)
        {
            if (item == null)
            {
                return null;
            }
            // The type restriction is checked before the property name, so an item of a disallowed
            // type fails every filter. The ItemTypes getter also creates the list here, before the
            // field is read.
            if ((ItemTypes.Count > 0) && (!itemTypes.Contains(item.Type)))
            {
                return null;
            }
            
            // Names are lower-cased, so "IsFlagged" and "isflagged" reach the same case. A name
            // not listed falls through to the final null and fails every item.
            switch (filterProperty.Name.ToLower())
            {
                case "name":
                    // A null or empty field never matches, even for an empty filter value, because
                    // the check returns null before CompareStringsMatch runs.
                    if (!string.IsNullOrEmpty(item.Name))
                    {
                        if(CompareStringsMatch(item.Name, filterProperty.Value))
                        {
                            return item;
                        }
                    }
                    return null;

                case "description":
                    if (!string.IsNullOrEmpty(item.Description))
                    {
                        if (CompareStringsMatch(item.Description, filterProperty.Value))
                        {
                            return item;
                        }
                    }
                    return null;

                case "tooltip":
                    if (!string.IsNullOrEmpty(item.Tooltip))
                    {
                        if (CompareStringsMatch(item.Tooltip, filterProperty.Value))
                        {
                            return item;
                        }
                    }
                    return null;

                case "url":
                    // Only items implementing IClickable have a url to test; all others fail this
                    // filter.
                    if (item is IClickable)
                    {
                        IClickable clickableItem = item as IClickable;
                        if (!string.IsNullOrEmpty(clickableItem.Url))
                        {
                            if (CompareStringsMatch(clickableItem.Url, filterProperty.Value))
                            {
                                return item;
                            }
                        }
                    }
                    return null;

                case "isflagged":
                    // Boolean filters need a real bool value; a string such as "true" makes every
                    // item fail.
                    if (filterProperty.Value is Boolean)
                    {
                        if (item.IsFlagged == (Boolean)filterProperty.Value)
                        {
                            return item;
                        }
                    }
                    return null;

                case "ismodified":
                    if (filterProperty.Value is Boolean)
                    {
                        if (item.IsModified == (Boolean)filterProperty.Value)
                        {
                            return item;
                        }
                    }
                    return null;

                case "ispublished":
                    if (filterProperty.Value is Boolean)
                    {
                        if (item.IsPublished == (Boolean)filterProperty.Value)
                        {
                            return item;
                        }
                    }
                    return null;

                case "subscribed":
                    // Only RssFeed items can pass subscribed and isalertcategory; all other types
                    // fail these filters.
                    if (item is RssFeed)
                    {
                        if (filterProperty.Value is Boolean)
                        {
                            if (((RssFeed)item).Subscribed == (Boolean)filterProperty.Value)
                            {
                                return item;
                            }
                        }
                    }
                    return null;

                case "isalertcategory":
                    if (item is RssFeed)
                    {
                        if (filterProperty.Value is Boolean)
                        {
                            if (((RssFeed)item).IsAlertCategory == (Boolean)filterProperty.Value)
                            {
                                return item;
                            }
                        }
                    }
                    return null;

                case "status":
                    if (item is Community || item is Folder)
                    {
                        // Accepts a member name such as "Private" (the match is case-sensitive) or
                        // a boxed int such as 1. Parsing the ToString result then gives Private in
                        // both cases.
                        if (Enum.IsDefined(typeof(CommunityStatus), filterProperty.Value))
                        {
                            CommunityStatus status =
                                (CommunityStatus)Enum.Parse(typeof(CommunityStatus), filterProperty.Value.ToString());

                            // Communities are compared on Status and folders on AssociatedStatus;
                            // a mismatch fails the item.
                            if (item is Community)
                            {
                                if (((Community)item).Status != status)
                                {
                                    return null;
                                }
                            }
                            else if (item is Folder)
                            {
                                if (((Folder)item).AssociatedStatus != status)
                                {
                                    return null;
                                }
                            }

                            return item;
                        }                        
                    }
                    return null;
            }

            return null;
        }

        private static List<Item> GetCommunityItems(Community community)
        {
            // Returns the community's descendants but not the community itself, and an empty list
            // for null.
            List<Item> result = new List<Item>();

            if (community == null)
            {
                return result;
            }

            AddChilds(community, result);

            return result;
        }

        private static void AddChilds(ItemContainer container, List<Item> result)
        {
            // Pre-order recursion adds each child before its own children. For children A
            // (containing A1) and B, the list is A, A1, B.
            foreach (Item child in container.ChildItems)
            {
                result.Add(child);
                if (child is ItemContainer)
                {
                    AddChilds((ItemContainer)child, result);
                }
            }
        }

        /// <summary>
        /// Compares string by two objects.
        /// </summary>
        /// <param name="targetString">String source.</param>
        /// <param name="matchStringObject">String param.</param>
        /// <returns>The result of the string comparison.</returns>
        private bool CompareStringsMatch(string targetString, object matchStringObject)
        {
            // A null filter value stays null; any other value is compared through its ToString.
            string matchString = matchStringObject != null ? matchStringObject.ToString() : null;

            if (string.IsNullOrEmpty(targetString) || string.IsNullOrEmpty(matchString))
            {
                // Two empty sides match, and exactly one empty side never does.
                return string.IsNullOrEmpty(targetString) && string.IsNullOrEmpty(matchString);
            }

            switch (filterOperand)
            {
                case FilterOperand.Contains:
                    // Example: the target "Daily Tech News" with the value "tech" matches under
                    // Contains but fails under both StartsWith and Strong.
                    return targetString.ToLower().Contains(matchString.ToLower());

                case FilterOperand.StartsWith:
                    // Uses invariant-culture case folding, while Contains and Strong use ToLower,
                    // which depends on the current culture.
                    return targetString.StartsWith(matchString, StringComparison.InvariantCultureIgnoreCase);

                case FilterOperand.Strong:
                    return targetString.ToLower() == matchString.ToLower();
            }

            // Reached only for a FilterOperand value outside the three declared members.
            return false;
        }
        
        /// <summary>
        /// Finds filters of subitems with the name matching the specified filter.
        /// </summary>
        /// <param name="name">Name of filter.</param>
        /// <returns>Found filter.</returns>
        private FilterProperty FindFilterProperty(string name)
        {
            // Reads through the property so an unset list is created empty. Returns the first
            // entry whose name matches case-insensitively, or null.
            foreach (FilterProperty filter in FilterProperties)
            {
                if (filter.Name.ToLower() == name.ToLower())
                {
                    return filter;
                }
            }
            return null;
        }

        #endregion
    }
}
