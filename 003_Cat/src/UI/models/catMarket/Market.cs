/*
 * Holds the message-centre entries in one lazily created shared Market. Assigning MessagePageItems
 * raises a change notification only when a different collection is set, and changes to the items
 * reach listeners through the ObservableCollection itself.
 */
using System.Collections.ObjectModel;

namespace Cat.UI.models.catMarket
{
	internal class Market : BaseModel
	{
		private static Market _staticCurrent;
		private ObservableCollection<MessagePageItem> _messagePageItems;

		/// <summary>
		/// Shared instance.
		/// </summary>

		public static Market Current
		{
			get { return _staticCurrent ?? (_staticCurrent = new Market()); }
		}

		/// <summary>
		/// Entries of the message centre.
		/// </summary>

		public ObservableCollection<MessagePageItem> MessagePageItems
		{
			get { return _messagePageItems; }
			set
			{
				if (Equals(_messagePageItems, value))
					return;

				_messagePageItems = value;
				OnPropertyChanged(nameof(MessagePageItems));
			}
		}

		public Market()
		{
		}
	}
}
