/*
 * Holds the two recovery page states, where Normal is the zero default.
 */
namespace UAM_WPF.Models
{
    public enum RecoveryPageState
    {
        Normal,
        PasswordSent
    }
}
