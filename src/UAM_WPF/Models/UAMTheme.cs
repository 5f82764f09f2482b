/*
 * Chooses between the Light and Dark themes, and an unset value reads as Light.
 */
namespace UAM_WPF.Models
{
    public enum UAMTheme
    {
        Light,
        Dark
    }
}
