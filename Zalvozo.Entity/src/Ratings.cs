/*
 * Holds three rating values for one object: the user's own rating as an int, and world and
 * community ratings as doubles. All three are mutable and accept any value.
 */
namespace Zalvozo.Entity
{
    /// <summary>
    /// The ratings object
    /// </summary>
    public class Ratings
    {
        private int user;
        private double world;
        private double community;

        /// <summary>
        /// Every value starts at zero, the same state the three-argument constructor gives for (0,
        /// 0.0, 0.0).
        /// </summary>
        public Ratings()
        {
            this.user = 0;
            this.world = 0.0;
            this.community = 0.0;
        }

        public Ratings(int user, double world, double community)
        {
            this.user = user;
            this.world = world;
            this.community = community;
        }

        public int User
        {
            get
            {
                return user;
            }
            set
            {
                user = value;
            }
        }

        public double World
        {
            get
            {
                return world;
            }
            set
            {
                world = value;
            }
        }

        public double Community
        {
            get
            {
                return community;
            }
            set
            {
                community = value;
            }
        }
    }
}
