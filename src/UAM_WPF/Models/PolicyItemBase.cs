/*
 * A plain text part of a terms line; PolicyItem extends it with a link.
 */
namespace UAM_WPF.Models
{
    public class PolicyItemBase
    {
        public string Text { get; set; }
    }
}
