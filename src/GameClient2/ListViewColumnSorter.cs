using System;
using System.Collections;
using System.Windows.Forms;

namespace GameClient2
{
	/// <summary>
	/// Orders ListViewItems by the text of column SortColumn: two numbers compare as numbers,
	/// anything else as text. SortOrder.None leaves the order as it is.
	/// </summary>
	internal class ListViewColumnSorter : IComparer
	{
		public int SortColumn;
		public SortOrder Order = SortOrder.None;

		public int Compare(object x, object y)
		{
			if (Order == SortOrder.None)
			{
				return 0;
			}
			string a = Text((ListViewItem)x);
			string b = Text((ListViewItem)y);
			double da;
			double db;
			int result;
			if (double.TryParse(a, out da) && double.TryParse(b, out db))
			{
				result = da.CompareTo(db);
			}
			else
			{
				result = string.Compare(a, b, StringComparison.CurrentCulture);
			}
			return Order == SortOrder.Descending ? -result : result;
		}

		// Rows may have fewer sub-items than columns: a missing cell sorts as empty text.
		private string Text(ListViewItem item)
		{
			return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : "";
		}
	}
}
