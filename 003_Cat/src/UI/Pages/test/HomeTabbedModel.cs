/*
 * Holds a bindable Title for the tabbed page and notifies listeners only when it changes.
 */
using System;

using Cat.UI.models;

namespace Cat.UI.Pages.test
{
    public class HomeTabbedModel : BaseModel
    {
        string title = "选项卡";

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return title; }
            set
            {
                // Ordinal comparison: assigning the same text, or null over null, returns without
                // raising a notification.
                if (string.Equals(title, value)) return;

                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }
    }
}
