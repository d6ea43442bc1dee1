using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ETreeViews
{
	/// <summary>
	/// Holds the images of an ETreeView in one ImageList, each under an image id.
	/// </summary>
	public class ETreeImageContainer
	{
		private ImageList imageList = new ImageList();
		private ArrayList imageIds = new ArrayList();

		public ETreeImageContainer()
		{
		}

		public ImageList ImageList
		{
			get{return imageList;}
		}

		/// <summary>
		/// Adds the image under the id; a null image or an id already held is ignored.
		/// </summary>
		public void AddImage(Image image, string strImageId)
		{
			if(image == null || imageIds.Contains(strImageId))
				return;

			imageList.Images.Add(image);
			imageIds.Add(strImageId);
		}

		/// <summary>
		/// Gets the index of the image of the id in the ImageList, or -1.
		/// </summary>
		public int IndexOf(string strImageId)
		{
			return imageIds.IndexOf(strImageId);
		}
	}
}
