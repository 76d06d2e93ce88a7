/*
 * Holds one ListView's sort state (direction and previous selection); Reset restores ascending
 * with an empty selection, then removes the view's sort descriptions through Clear.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace LorvoFen
{
	internal class SortInformation
	{
		internal ListView List2Sort { get; set; }
		internal ListSortDirection Direction { get; set; }
		internal string PreviousSortSelection { get; set; }

		/// <param name="list2Sort"></param>
		internal SortInformation(ListView list2Sort)
		{
			List2Sort = list2Sort;
			PreviousSortSelection = string.Empty;
			Direction = ListSortDirection.Ascending;
		}

		internal SortInformation()
		{
			List2Sort = null;
			PreviousSortSelection = string.Empty;
			Direction = ListSortDirection.Ascending;
		}

		internal void Reset()
		{
			PreviousSortSelection = string.Empty;
			Direction = ListSortDirection.Ascending;

			Clear();
		}

		internal void Clear()
		{
			// Does nothing when no list is attached or it has no ItemsSource, so calling it on an
			// instance built without a list is harmless.
			if (List2Sort != null && List2Sort.ItemsSource != null)
				List2Sort.Items.SortDescriptions.Clear();
		}
	}
}
