/*
 * Generic form of the same recalculated-value pattern: a Value of type T is refreshed from
 * DependencyChangedCallback when a watched object raises PropertyChanged for a name in
 * DependenciesName. Assigning the callback evaluates it immediately, and the constructor
 * subscribes to every passed source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace UAM_WPF.Helpers
{
    public class ComputedUWP<T> : PropertyChangedBase
    {
        T internalValue;
        public T Value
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
        Func<T> dependencyChangedCallback;
        public Func<T> DependencyChangedCallback
        {
            get => dependencyChangedCallback;
            set
            {
                dependencyChangedCallback = value;

                // Unlike the untyped Computed, a null callback leaves the current Value as it is
                // instead of resetting it.
                if (dependencyChangedCallback != null)
                {
                    Value = dependencyChangedCallback.Invoke();
                }
            }
        }

        public ComputedUWP(params INotifyPropertyChanged[] models)
        {
            foreach (var model in models)
            {
                model.PropertyChanged += Model_PropertyChanged;
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DependenciesName.Contains(e.PropertyName) && DependencyChangedCallback != null)
            {
                Value = DependencyChangedCallback.Invoke();
            }
        }
    }
}
