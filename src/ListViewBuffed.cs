using System.Windows.Forms;

namespace Lorronix
{
	/// <summary>A double-buffered ListView.</summary>
	public class ListViewBuffed : ListView
	{
		public ListViewBuffed()
		{
			DoubleBuffered = true;
		}

		/// <summary>Widths set before the list is shown (by the designer code) raise no event, as on Windows.</summary>
		protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
		{
			if (IsHandleCreated) base.OnColumnWidthChanged(e);
		}
	}
}
