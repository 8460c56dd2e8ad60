namespace Nokia.CareSuite.Generic.Primitives
{
    /// <summary>
    /// An action to either add, remove or update a table entry.
    /// </summary>
    public enum ChangeAction
    {
        Added,
        Updated,
        Removed
    }
}
