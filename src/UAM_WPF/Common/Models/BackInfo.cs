/*
 * Pairs a content type with an untyped parameter; it only stores both and has no behavior.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.CompilerServices;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class BackInfo
    {
        public Type ContentType { get; set; }
        /// <summary>
        /// Typed as object, so any reader must cast it back itself.
        /// </summary>
        public object Param { get; set; }
    }
}
