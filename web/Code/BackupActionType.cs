/// <summary>
/// What the server backup list does with the chosen backup when its OK button is clicked.
/// </summary>
public enum BackupActionType
{
    Restore,
    Delete
}
