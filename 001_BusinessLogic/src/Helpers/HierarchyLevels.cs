namespace BusinessLogic.Helpers
{
    /// <summary>
    /// Values of HierarchyValueEntity.Level: the top level is 1 and each child is its parent's
    /// level plus one (see HierarchyService.TrySetHierarchyValueLevel).
    /// </summary>
    public static class HierarchyLevels
    {
        public const int LevelOne = 1;

        public const int LevelTwo = 2;

        public const int LevelThree = 3;
    }
}
