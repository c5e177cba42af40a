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

        BatchNumber
    }
}
