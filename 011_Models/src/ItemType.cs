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
        NotSet,
        // Named by the view models (013); no category maps to them (see CategoryToType).
        Accessory,
        Hole,
        Point
    }
}
