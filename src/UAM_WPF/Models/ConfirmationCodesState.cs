/*
 * Lists the visual states for confirmation codes, where None is 0 and GrayOrBlocked is 5.
 */
namespace UAM_WPF.Models
{
    public enum ConfirmationCodesState
    {
        None,
        Degfault,
        DarkTheme,
        LightTheme,
        Error,
        GrayOrBlocked
    }
}
