using System;

namespace MyACDSee
{
	/// <summary>
	/// A menu item that carries a string of its own: a favourite's folder.
	/// </summary>
	public class CustomMenuItem : TD.SandBar.MenuButtonItem
	{
		public string CustomParameter = "";

		public CustomMenuItem(string text)
		{
			this.Text = text;
		}
	}
}
