/*
 * Sorts ListView rows by the text of one column, flipping the direction each time that column is
 * selected again.
 */
using System.Windows.Forms;
using System.Collections;

namespace OddsBoard
{
	public class ListViewItemComparer : IComparer
	{
		private int m_Column;
		public int Column
		{
			set {
				m_Column = value;
				// Orders start false, so the first selection of a column sorts ascending and the
				// next one descending.
				if (value < Orders.Length) Orders[value] = !Orders[value];
			}
		}

		public bool[] Orders;

		public ListViewItemComparer(int num)
		{
			Orders = new bool[num];
		}
		public int Compare(object ox, object oy)
		{
			ListViewItem x = (ListViewItem)ox;
			ListViewItem y = (ListViewItem)oy;

			if( Orders[m_Column])
			{
				return string.Compare(x.SubItems[m_Column].Text, y.SubItems[m_Column].Text);
			}
			else
			{
				return string.Compare(y.SubItems[m_Column].Text, x.SubItems[m_Column].Text);
			}
		}
	}
}
