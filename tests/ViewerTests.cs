/*
 * Tests of imagebox, the full-screen viewer that double-clicking a thumbnail opens from MainForm.
 * Open starts the main window in a scratch folder, selects the pictures folder, raises the
 * protected OnDoubleClick and returns the newest imagebox. Names lists "File name:" strings in
 * thumbnail order, so navigation can be checked against status panel 0 through Shown. Keys arrive
 * through OnKeyPress and menu items through the view's context menu. Each test disposes the view
 * and then closes the main window.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyACDSee.Tests
{
	public class ViewerTests
	{
		/// <summary>Starts the main window on the folder and double-clicks its thumbnail of the given turn.</summary>
		private static imagebox Open(string pictures, int turn, out MainForm main, params string[] settings)
		{
			main = Ui.Start(Ui.Scratch(), settings);
			Ui.SelectInTree(main, pictures);
			Ui.Raise(Ui.Thumbnails(main)[turn], "OnDoubleClick", EventArgs.Empty);
			// The last imagebox in OpenForms is taken as the one just opened.
			return Application.OpenForms.OfType<imagebox>().Last();
		}

		private static string Shown(imagebox view)
		{
			return Ui.Status(view, "mainStatus", 0);
		}

		private static string[] Names(MainForm main)
		{
			return Ui.Thumbnails(main).Select(t => "File name: " + Path.GetFileName(t.PhysicalPath)).ToArray();
		}

		private static void Menu(imagebox view, string item)
		{
			Ui.Item(view.ContextMenuStrip.Items, item).PerformClick();
		}

		/// <summary>A disposed picture has no size left to read.</summary>
		private static bool Disposed(Image picture)
		{
			try
			{
				// A live image never has a negative width, so this returns false. Reading Width of
				// a disposed GDI+ image throws ArgumentException, which yields true.
				return picture.Width < 0;
			}
			catch(ArgumentException)
			{
				return true;
			}
		}

		[Fact]
		public void DoubleClickShowsThePictureCentredFullScreenWithItsStatus()
		{
			string pictures = Ui.Pictures(new Size(300, 200));
			MainForm main;
			imagebox view = Open(pictures, 0, out main, "FS_BgColor", "#202020");

			Assert.Equal(FormBorderStyle.None, view.FormBorderStyle);
			Assert.Equal(Screen.PrimaryScreen.Bounds, view.Bounds);
			// Compared as ARGB values because Color equality also compares names and how the
			// colour was made.
			Assert.Equal(Color.FromArgb(0x20, 0x20, 0x20).ToArgb(), view.BackColor.ToArgb());
			// The picture is centred: 300x200 sits 150 left and 100 above the middle of the view.
			Assert.Equal(new Rectangle(view.Width / 2 - 150, view.Height / 2 - 100, 300, 200), Ui.Find<PictureBox>(view, "Picture").Bounds);
			Assert.True(Ui.Find<StatusBar>(view, "mainStatus").Visible);
			Assert.Equal("File name: p0.png", Shown(view));
			Assert.Equal("File size: " + new FileInfo(Path.Combine(pictures, "p0.png")).Length, Ui.Status(view, "mainStatus", 1));
			Assert.Equal("Width: 300", Ui.Status(view, "mainStatus", 2));
			Assert.Equal("Height: 200", Ui.Status(view, "mainStatus", 3));
			view.Dispose();
			main.Close();
		}

		[Fact]
		public void NextAndPreviousWrapAtBothEnds()
		{
			MainForm main;
			// The view starts on the third picture. Space wraps forward to the first and disposes
			// the image it replaced; backspace wraps back to the third.
			imagebox view = Open(Ui.Pictures(3), 2, out main);
			string[] names = Names(main);
			Image left = Ui.Find<PictureBox>(view, "Picture").Image;

			Ui.Key(view, ' ');
			Assert.Equal(names[0], Shown(view));
			Assert.True(Disposed(left));
			Ui.Key(view, '\b');
			Assert.Equal(names[2], Shown(view));
			Menu(view, "Previuos");
			Assert.Equal(names[1], Shown(view));
			Menu(view, "Next");
			Assert.Equal(names[2], Shown(view));
			view.Dispose();
			main.Close();
		}

		[Fact]
		public void ZoomDoublesAndHalvesTheSidesButRefusesASideOf1Pixel()
		{
			MainForm main;
			// From 4x3, '+' and '=' each double the size to 8x6, then 16x12. Two zoom-outs return
			// it to 4x3.
			imagebox view = Open(Ui.Pictures(new Size(4, 3)), 0, out main);
			PictureBox picture = Ui.Find<PictureBox>(view, "Picture");
			Image left = picture.Image;

			Ui.Key(view, '+');
			Assert.Equal(new Size(8, 6), picture.Size);
			Assert.True(Disposed(left));
			Ui.Key(view, '=');
			Assert.Equal(new Size(16, 12), picture.Size);
			Menu(view, "Zoom Out");
			Ui.Key(view, '-');
			Assert.Equal(new Size(4, 3), picture.Size);
			Menu(view, "Zoom In");
			Assert.Equal(new Size(8, 6), picture.Size);
			// From 8x6, the first '-' gives 4x3. The next halving would leave a 1-pixel side, so
			// the size stays.
			Ui.Key(view, '-');
			Ui.Key(view, '-');
			Assert.Equal(new Size(4, 3), picture.Size);
			view.Dispose();
			main.Close();
		}

		[Fact]
		public void SlideShowMovesOnEachIntervalUntilSwitchedOff()
		{
			MainForm main;
			// With a 1000 ms interval, a 1.5 s wait covers exactly one step. The second click
			// turns the show off, so the picture stays on the second one.
			imagebox view = Open(Ui.Pictures(3), 0, out main, "FS_SlideShowInterval", "1000");
			string[] names = Names(main);

			Menu(view, "Enable Slide Show");
			Ui.Wait(1500);
			Assert.Equal(names[1], Shown(view));
			Menu(view, "Enable Slide Show");
			Ui.Wait(1500);
			Assert.Equal(names[1], Shown(view));
			view.Dispose();
			main.Close();
		}

		[Fact]
		public void ConfigureMenuChecksAreReadByTheNextView()
		{
			MainForm main = Ui.Start(Ui.Scratch(), "FS_SlideShowInterval", "1000");
			Ui.Menu(main, "Configure", "Enable Slide Show");
			// The status-bar item starts checked by default, so one click unchecks it.
			Ui.Menu(main, "Configure", "Show StatusBar In Full Screen");
			Assert.True(main.MenuItemSlideShow.Checked);
			Assert.False(main.MenuItemShowStatusBarInFullScreen.Checked);

			Ui.SelectInTree(main, Ui.Pictures(2));
			Ui.Raise(Ui.Thumbnails(main)[0], "OnDoubleClick", EventArgs.Empty);
			imagebox view = Application.OpenForms.OfType<imagebox>().Last();

			// The view takes both settings from the main window's menu checks when it opens.
			Assert.False(Ui.Find<StatusBar>(view, "mainStatus").Visible);
			Assert.True(((ToolStripMenuItem)Ui.Item(view.ContextMenuStrip.Items, "Enable Slide Show")).Checked);
			PictureBox picture = Ui.Find<PictureBox>(view, "Picture");
			Image first = picture.Image;
			Ui.Wait(1500);
			// The slide show runs without being switched on in the view, so the shown image
			// changes within the wait.
			Assert.NotSame(first, picture.Image);
			view.Dispose();
			main.Close();
		}

		[Fact]
		public void SetAsWallpaperSavesABitmapAndHandsItOn()
		{
			MainForm main;
			imagebox view = Open(Ui.Pictures(new Size(30, 20)), 0, out main);
			string wallpaper = Path.Combine(Path.GetTempPath(), "myACDSeeWallpaper.bmp");

			var texts = Ui.Dialogs(() => Menu(view, "Set As Wallpaper"));

			// The message names the temp path the bitmap was saved to.
			Assert.Equal(new[] { "Wallpaper has been changed " + wallpaper }, texts);
			using(Image saved = Image.FromFile(wallpaper))
			{
				Assert.Equal(ImageFormat.Bmp, saved.RawFormat);
				Assert.Equal(new Size(30, 20), saved.Size);
			}
			view.Dispose();
			main.Close();
		}

		[Fact]
		public void EscDoubleClickAndQuitCloseTheView()
		{
			string pictures = Ui.Pictures(1);
			// Esc (character 27), a double-click on the view and the Quit item each dispose the
			// view. Each is tried on a fresh main window and view.
			foreach(Action<imagebox> close in new Action<imagebox>[] {
				view => Ui.Key(view, (char)27),
				view => Ui.Raise(view, "OnDoubleClick", EventArgs.Empty),
				view => Menu(view, "Quit") })
			{
				MainForm main;
				imagebox view = Open(pictures, 0, out main);
				close(view);
				Assert.True(view.IsDisposed);
				main.Close();
			}
		}
	}
}
