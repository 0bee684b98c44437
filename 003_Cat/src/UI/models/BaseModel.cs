/*
 * Base for the page models. It keeps PropertyChanged subscribers in a private delegate field and
 * provides helpers to raise the event, to store a value and notify in one step, and to check
 * whether a string is null or blank.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using PropertyChanged;

namespace Cat.UI.models
{

    /// <summary>
    /// 用于通知页面（必须先注册 xaml.cs）
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized keeps the subscriber delegates out of any serialized form of the model.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _propertyChanged += value;
            remove => _propertyChanged -= value;
        }

        protected bool IsStringNull(string str) {
            if (str == null) {
                return true;
            }

            // Strings of only whitespace, such as "   ", count as null here.
            return (str.Trim().Length == 0);
        }

        /// <summary>
        /// When this is called from a property setter, CallerMemberName fills in that property's
        /// name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the field is null, so nothing is raised.
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and notifies only when it differs from the field.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // This uses object.Equals, so reference types are compared through their Equals
            // override. When it returns false, no event is raised.
            if (Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

    }
}
