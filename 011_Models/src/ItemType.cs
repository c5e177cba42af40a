namespace Models
{
    public enum ItemType
    {
        /// <summary>
        /// These values differ from category ids. Category 1 maps to Penetration, which is 0 (see
        /// CategoryToType).
        /// </summary>
        Penetration = 0,
        Joint,
        Anchor,
        CustomType,
        Level,
        FloorPlan,
        NotSet
    }
}
