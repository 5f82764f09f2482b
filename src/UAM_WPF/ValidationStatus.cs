/*
 * Holds a two-value validation result in the Helpers namespace, where Valid is the zero default.
 */
namespace UAM_WPF.Helpers
{
    public enum ValidationStatus
    {
        Valid, 
        Invalid
    }
}
