using System;
using System.Windows.Forms;

namespace MyACDSee
{
	/// <summary>
	/// A thumbnail that knows its place in the folder's list of images and the path of its file.
	/// </summary>
	public class AdvancedPictureBox : System.Windows.Forms.PictureBox
	{
		public int Turn;
		public string PhysicalPath = "";

		public AdvancedPictureBox(int turn)
		{
			this.Turn = turn;
		}
	}
}
