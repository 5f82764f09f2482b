/*
 * Keeps a Value that a callback recalculates whenever one of the watched objects reports a change
 * to a property whose name is in DependenciesName. The constructor subscribes to each passed
 * model's PropertyChanged. Assigning DependencyChangedCallback evaluates it at once, and each
 * matching notification evaluates it again. The handler reads DependenciesName on every
 * notification, so it has to be assigned before any source raises one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace UAM_WPF.Helpers
{
    public class Computed : PropertyChangedBase
    {
        object internalValue;
        public object Value
        {
            get
            {
                return internalValue;
            }
            set
            {
                Set(ref internalValue, value);
            }
        }

        public List<string> DependenciesName { get; set; }
        Func<object> dependencyChangedCallback;
        public Func<object> DependencyChangedCallback
        {
            get => dependencyChangedCallback;
            set
            {
                dependencyChangedCallback = value;
                Value = dependencyChangedCallback?.Invoke();
            }
        }

        public Computed(params INotifyPropertyChanged[] models)
        {
            foreach (var model in models)
            {
                model.PropertyChanged += Model_PropertyChanged;
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DependenciesName.Contains(e.PropertyName))
            {
                Value = DependencyChangedCallback?.Invoke();
            }
        }
    }
}
