/*
 * Base of the view models: SetProperty stores a new value and raises PropertyChanged only when the
 * value differs, and its bool result lets setters raise changes for dependent properties too.
 * Objects built with listenCultureChanges also hear the app's culture changes through the
 * overridable OnCultureChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace pelbeVo
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With listenCultureChanges, OnCultureChanged runs each time the app's culture changes.
        /// </summary>
        public ObservableObject(bool listenCultureChanges = false)
        {
            if (listenCultureChanges)
            {
                // The static event holds a reference to this object for as long as it stays
                // subscribed.
                CultureSettings.CultureChanged += OnCultureChanged;
            }
        }

        protected virtual void OnCultureChanged(CultureInfo culture)
        {
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Compares with the type's default equality, so setting an equal value raises no event
            // and returns false.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name when none is passed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
