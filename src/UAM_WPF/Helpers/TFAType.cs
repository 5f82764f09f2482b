/*
 * Lists two-factor kinds with explicit values, where None is -1 and lies outside the 0–3 range.
 */
namespace UAM_WPF.Helpers
{
    public enum TFAType
    {
        Backup = 0,
        Hardware = 1,
        Google = 2,
        Mail = 3,
        None = -1
    }
}
