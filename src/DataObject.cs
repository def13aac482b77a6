namespace BloodHockey
{
    /// <summary>
    /// User data hung on the goal bodies, so a collision handler can tell which part of a goal
    /// it touched.
    /// </summary>
    public class DataObject
    {
        public enum ObjectType
        {
            goalPost,
            goalBacking,
            // The bar across the goal mouth: it keeps skaters out, and the puck passes through it.
            goalGuard,
        }

        public ObjectType type;
        public int id;

        public DataObject(ObjectType type, int id)
        {
            this.type = type;
            this.id = id;
        }
    }
}
