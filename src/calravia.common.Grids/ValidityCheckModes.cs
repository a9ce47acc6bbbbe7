namespace calravia.common.Grids
{
    /// <summary>
    /// All is zero, so it is also this type's default value.
    /// </summary>
    public enum ValidityCheckModes
    {
        /// <summary>
        ///     Check validty for every node
        /// </summary>
        All = 0,

        /// <summary>
        ///     Ignore check validity process ( need a previous check of every single node)
        /// </summary>
        DependentDataOnly = 1
    }
}
