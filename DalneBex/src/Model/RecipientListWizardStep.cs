namespace DalneBex.Model
{
    /// <summary>
    /// Steps of the recipient-list wizard: matching the data source's fields, stepping through
    /// the records, and going on with a list validated before.
    /// </summary>
    public enum RecipientListWizardStep
    {
        FieldRelations = 0,
        ListIterate = 1,
        ContinueListIterate = 2
    }
}
