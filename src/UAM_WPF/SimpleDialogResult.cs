/*
 * Holds a two-way dialog outcome in which Deny is zero, so an unset value reads as Deny.
 */
namespace UAM_WPF
{
    public enum SimpleDialogResult
    {
        Deny,
        Confirm
    }
}
