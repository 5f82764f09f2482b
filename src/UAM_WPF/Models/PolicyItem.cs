/*
 * A terms text part that also carries a link, so one list can mix plain and linked text.
 */
using System;

namespace UAM_WPF.Models
{
    public class PolicyItem : PolicyItemBase
    {
        public Uri Link { get; set; }
    }
}
