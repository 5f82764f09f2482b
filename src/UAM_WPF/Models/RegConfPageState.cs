/*
 * Holds the two registration confirmation page states, where Normal is the zero default.
 */
namespace UAM_WPF.Models
{
    public enum RegConfPageState
    {
        Normal,
        BadResult
    }
}
