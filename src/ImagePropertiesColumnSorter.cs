using System;
using System.Collections;
using System.Windows.Forms;

namespace PainterBeta
{
	/// <summary>
	/// Sorts ImageProperties' list by the text of one column, ignoring case.
	/// </summary>
	public class ImagePropertiesColumnSorter : IComparer
	{
		private int sortColumn;
		/// <summary>
		/// The column compared; 0 is the item's own text.
		/// </summary>
		public int SortColumn
		{
			get { return sortColumn; }
			set { sortColumn = value; }
		}

		private SortOrder order;
		/// <summary>
		/// Descending reverses the comparison; None leaves the items as they are.
		/// </summary>
		public SortOrder Order
		{
			get { return order; }
			set { order = value; }
		}

		/// <summary>
		/// Starts on the first column, ascending, to match the list's designer setting, so items
		/// are sorted as they are added.
		/// </summary>
		public ImagePropertiesColumnSorter()
		{
			sortColumn = 0;
			order = SortOrder.Ascending;
		}

		/// <summary>
		/// Compares two ListViewItems by the text in SortColumn. An item with no such column
		/// counts as empty text: the list sorts each item as it is added, before its other
		/// columns are filled in.
		/// </summary>
		public int Compare(object x, object y)
		{
			if (order == SortOrder.None)
			{
				return 0;
			}
			string textX = ColumnText((ListViewItem)x);
			string textY = ColumnText((ListViewItem)y);
			if (order == SortOrder.Descending)
			{
				return String.Compare(textY, textX, true);
			}
			return String.Compare(textX, textY, true);
		}

		private string ColumnText(ListViewItem item)
		{
			if (sortColumn < 0 || sortColumn >= item.SubItems.Count)
			{
				return String.Empty;
			}
			return item.SubItems[sortColumn].Text;
		}
	}
}
