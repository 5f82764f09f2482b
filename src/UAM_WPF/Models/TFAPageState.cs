/*
 * Holds three page states, where Normal is the zero default, followed by BadResult and Blocked.
 */
namespace UAM_WPF.Models
{
    public enum TFAPageState
    {
        Normal,
        BadResult,
        Blocked
    }
}
