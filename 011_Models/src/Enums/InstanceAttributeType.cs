namespace Models.Enums
{
    public enum InstanceAttributeType
    {
        /// <summary>
        /// Undefined is 0, so it is the value of any unset attribute type.
        /// </summary>
        Undefined,

        FreeText,

        TextBox,

        NumericText,

        Date,

        Lov,

        Love,

        SerialNumber,

        BatchNumber,

        /// <summary>
        /// Not attribute types the server sends: the product pickers of the item details pass
        /// these to the value pages.
        /// </summary>
        MainProduct,

        Product
    }
}
