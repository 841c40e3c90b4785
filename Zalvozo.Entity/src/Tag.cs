namespace Zalvozo.Entity
{
    /// <summary>
    /// A tag given to an object
    /// </summary>
    public class Tag
    {
        private readonly string name;
        private readonly bool isOwned;
        private readonly bool isPopular;

        public Tag(string name, bool isOwned, bool isPopular)
        {
            this.name = name;
            this.isOwned = isOwned;
            this.isPopular = isPopular;
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Whether the current user gave the tag.
        /// </summary>
        public bool IsOwned
        {
            get { return isOwned; }
        }

        /// <summary>
        /// Whether the tag is among the most used ones.
        /// </summary>
        public bool IsPopular
        {
            get { return isPopular; }
        }
    }
}
