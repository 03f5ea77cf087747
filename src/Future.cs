using System;

namespace MyACDSee
{
	/// <summary>
	/// Help > Future Plans: shows future.txt from the working folder, in the same dialog as the history.
	/// </summary>
	public class Future : History
	{
		public Future() : base("future.txt", "Failed to load future plans file.", "MyACDSee future plans")
		{
		}
	}
}
