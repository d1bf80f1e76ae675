using System.Drawing;
using System.Windows.Forms;

namespace Lorronix
{
	public partial class frmImgPreview : Form
	{
		private const int MaxWidth = 800;
		private const int MaxHeight = 600;

		public frmImgPreview(Image img)
		{
			InitializeComponent();
			picImage.Image = img;
			// Fits the image, shrunk to 800x600 at most with its ratio kept.
			int w = img.Width;
			int h = img.Height;
			if (w > MaxWidth)
			{
				h = h * MaxWidth / w;
				w = MaxWidth;
			}
			if (h > MaxHeight)
			{
				w = w * MaxHeight / h;
				h = MaxHeight;
			}
			ClientSize = new Size(w, h);
		}
	}
}
