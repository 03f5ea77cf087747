/*
 * Tests of MainForm driven through the Ui helper. Ui.Start resets the MyACDSee registry settings,
 * makes the given folder current, shows the form and pumps messages. Each test then builds scratch
 * folders of generated PNGs, selects folders in the tree the way clicks would, and checks the
 * menus, address combo, status bar and thumbnail panel. The settings live under the current user's
 * registry key, so the tests run one at a time, and each test closes the form it started.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyACDSee.Tests
{
	public class MainFormTests
	{
		/// <summary>
		/// Mode "1" leaves the home folder unopened, with no node selected and no thumbnails. Mode
		/// "3" selects the home folder and shows its two pictures.
		/// </summary>
		[Theory]
		[InlineData("1", false)]
		[InlineData("3", true)]
		public void StartShowsMenusTreeFavoritesAndTheHomeFolderOfItsMode(string mode, bool opened)
		{
			string pictures = Ui.Pictures(2);
			string work = Ui.Scratch();
			// Start makes work the current folder, so writing fav.xml there first is how the
			// Favorites menu comes to list "Holiday" after "Add To Favorites".
			File.WriteAllText(Path.Combine(work, "fav.xml"), "<favorites><fav label=\"Holiday\" URL=\"" + pictures + "\"/></favorites>");
			MainForm main = Ui.Start(work, "GEN_HomeFolderMode", mode, "GEN_HomeFolderPath", pictures);

			Assert.Equal("MyACDSee (Version " + SDK.GetMajorVersion() + ")", main.Text);
			MenuStrip bar = Ui.Find<MenuStrip>(main, "menuBar1");
			Assert.Equal(new[] { "File", "Tools", "Configure", "Favorites", "Help" }, bar.Items.Cast<ToolStripItem>().Select(i => i.Text));
			Assert.Equal("/", main.FolderTreeCtrl.Nodes[0].Text);
			ToolStripMenuItem favorites = (ToolStripMenuItem)Ui.Item(bar.Items, "Favorites");
			Assert.Equal(new[] { "Add To Favorites", "Holiday" }, favorites.DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text));
			// With no node selected, Ui.Shown would dereference null, so the && must check
			// SelectedNode first.
			Assert.Equal(opened, main.FolderTreeCtrl.SelectedNode != null && Ui.Shown(main) == pictures);
			Assert.Equal(opened ? 2 : 0, Ui.Thumbnails(main).Count(t => t.PhysicalPath.StartsWith(pictures)));
			main.Close();
		}

		[Fact]
		public void SplashScreenStaysForTheTimeSet()
		{
			// Ui.Settings turns the splash off before writing the pairs, so the "1" here switches
			// it back on for this test only.
			Ui.Settings("SS_ShowSplashScreen", "1", "SS_SplashInterval", "1000");
			Stopwatch watch = Stopwatch.StartNew();
			MainForm main = new MainForm();
			watch.Stop();
			main.Dispose();
			// The constructor itself blocks for the splash interval, so timing the constructor
			// measures how long the splash stays up.
			Assert.InRange(watch.ElapsedMilliseconds, 1000, 2900);
		}

		[Fact]
		public void SelectingAFolderShowsItsNamedThumbnailsAndCountsItsFiles()
		{
			// The 400x300 picture halves to 200x150, then 100x75, then 50x75. For the 50x200
			// picture, the 50 side already fits and 200 goes to 100, then 50.
			string pictures = Ui.Pictures(new Size(400, 300), new Size(50, 200));
			// The text file counts as a file but not as an image, giving "3 Files Found (2
			// Images)".
			File.WriteAllText(Path.Combine(pictures, "notes.txt"), "not a picture");
			MainForm main = Ui.Start(Ui.Scratch());

			Ui.SelectInTree(main, pictures);

			Assert.Equal(pictures, Ui.Address(main).Text);
			AdvancedPictureBox[] thumbnails = Ui.Thumbnails(main);
			Assert.Equal(new[] { "p0.png", "p1.png" }, thumbnails.Select(t => Path.GetFileName(t.PhysicalPath)).OrderBy(n => n));
			Assert.Equal(new[] { "p0.png", "p1.png" }, Ui.Find<Panel>(main, "FilesPreview").Controls.OfType<Label>().Select(l => l.Text).OrderBy(n => n));
			// Each side is halved until it fits in 90 pixels.
			Assert.Equal(new Size(50, 75), thumbnails.First(t => t.PhysicalPath.EndsWith("p0.png")).Image.Size);
			Assert.Equal(new Size(50, 50), thumbnails.First(t => t.PhysicalPath.EndsWith("p1.png")).Image.Size);
			Assert.Equal("3 Files Found (2 Images).", Ui.Status(main, "Status", 1));
			// The first visit writes the cache file into the viewed folder itself.
			Assert.True(File.Exists(Path.Combine(pictures, "myACDSeeCash.macdc")));
			main.Close();
		}

		[Fact]
		public void CacheIsReadOnALaterVisitAndBuiltAgainAfterTheFolderChanges()
		{
			string pictures = Ui.Pictures(2);
			string other = Ui.Pictures(1);
			MainForm main = Ui.Start(Ui.Scratch());
			// Visiting another folder in between makes the return visit a later visit, which is
			// what reads the cache.
			Ui.SelectInTree(main, pictures);
			Ui.SelectInTree(main, other);

			Ui.SelectInTree(main, pictures);
			// The folder now holds p0, p1 and the cache file, hence 3 files, and the status gains
			// the cache marker.
			Assert.Equal("3 Files Found (2 Images).[Loaded from cash]", Ui.Status(main, "Status", 1));
			Assert.Equal(2, Ui.Thumbnails(main).Count(t => t.Image != null));

			// The pause puts the copy at least a second after the cache was written.
			System.Threading.Thread.Sleep(1100);
			File.Copy(Path.Combine(pictures, "p0.png"), Path.Combine(pictures, "p9.png"));
			Ui.SelectInTree(main, other);
			Ui.SelectInTree(main, pictures);
			// p0, p1, p9 and the cache file make 4 files with 3 images, and the missing marker
			// shows the cache was rebuilt.
			Assert.Equal("4 Files Found (3 Images).", Ui.Status(main, "Status", 1));
			main.Close();
		}

		[Fact]
		public void ChoosingAVisitedFolderInTheAddressComboOpensIt()
		{
			string first = Ui.Pictures(1);
			string second = Ui.Pictures(3);
			MainForm main = Ui.Start(Ui.Scratch());
			Ui.SelectInTree(main, first);
			Ui.SelectInTree(main, second);

			ComboBox address = Ui.Address(main);
			// Only visited folders appear in the combo, so the first folder is found by its path.
			// Selecting it must move the tree selection as well as the thumbnails.
			address.SelectedIndex = address.Items.IndexOf(first);

			Assert.Equal(first, Ui.Shown(main));
			Assert.Single(Ui.Thumbnails(main));
			Assert.Equal(first, main.GetTargetNode((HyperCoder.Win.FileSystemControls.FolderTreeNode)main.FolderTreeCtrl.Nodes[0], first).FilePath);
			main.Close();
		}

		[Fact]
		public void ThumbnailsWrapIntoRowsAndAreLaidOutAgainWhenTheWindowIsResized()
		{
			// At the starting width, the fifth thumbnail begins a second row under the first.
			// After widening to 1000, six thumbnails share the first row and the seventh wraps.
			string pictures = Ui.Pictures(7);
			MainForm main = Ui.Start(Ui.Scratch());
			Ui.SelectInTree(main, pictures);

			AdvancedPictureBox[] thumbnails = Ui.Thumbnails(main);
			Assert.Equal(7, thumbnails.Select(t => t.Location).Distinct().Count());
			Assert.True(thumbnails[4].Top > thumbnails[0].Top);
			Assert.Equal(thumbnails[0].Left, thumbnails[4].Left);
			Assert.True(thumbnails[5].Left > thumbnails[4].Left);

			main.Width = 1000;
			// A resize rebuilds the panel and disposes the old thumbnail controls, so they are
			// read again afterwards.
			Assert.True(thumbnails.All(t => t.IsDisposed));

			Control filesBar = Ui.Find<Control>(main, "FilesBar");
			// FilesBar fills panel1 minus FoldersBar and 1 pixel, and FilesPreview is 12 pixels
			// narrower than FilesBar.
			Assert.Equal(Ui.Find<Control>(main, "panel1").Width - Ui.Find<Control>(main, "FoldersBar").Width - 1, filesBar.Width);
			Assert.Equal(filesBar.Width - 12, Ui.Find<Panel>(main, "FilesPreview").Width);
			thumbnails = Ui.Thumbnails(main);
			Assert.Equal(thumbnails[0].Top, thumbnails[5].Top);
			Assert.True(thumbnails[6].Top > thumbnails[0].Top);
			main.Close();
		}

		[Fact]
		public void ClickingAThumbnailHighlightsItAlone()
		{
			string pictures = Ui.Pictures(2);
			MainForm main = Ui.Start(Ui.Scratch());
			Ui.SelectInTree(main, pictures);
			AdvancedPictureBox[] thumbnails = Ui.Thumbnails(main);

			// OnClick is protected, so Ui.Raise calls it through reflection. Clicking the second
			// thumbnail must return the first to white.
			Ui.Raise(thumbnails[0], "OnClick", EventArgs.Empty);
			Ui.Raise(thumbnails[1], "OnClick", EventArgs.Empty);

			Assert.Equal(Color.White, thumbnails[0].BackColor);
			Assert.Equal(Color.DarkBlue, thumbnails[1].BackColor);
			main.Close();
		}

		[Fact]
		public void GoOpensATypedFolderAndRefusesAnEmptyOrMissingOne()
		{
			string pictures = Ui.Pictures(2);
			MainForm main = Ui.Start(Ui.Scratch());
			bool stayedOpen = true;

			// The first text is the Go dialog's own. The empty path and the missing path each give
			// one message box with the same text while the dialog stays visible. The valid path
			// adds no further box, which makes three texts.
			var texts = Ui.Dialogs(() => Ui.Menu(main, "File", "Go"), go =>
			{
				TextBox path = Ui.Find<TextBox>(go, "TextBoxPath");
				foreach(string refused in new[] { "", pictures + "/missing" })
				{
					path.Text = refused;
					Ui.Click(go, "ButtonGo");
					stayedOpen &= go.Visible;
				}
				path.Text = pictures;
				Ui.Click(go, "ButtonGo");
			});

			Assert.Equal(3, texts.Count);
			Assert.Equal(texts[1], texts[2]);
			Assert.True(stayedOpen);
			Assert.Equal(pictures, Ui.Shown(main));
			Assert.Equal(2, Ui.Thumbnails(main).Length);
			main.Close();
		}

		[Fact]
		public void AddedFavoriteIsSavedListedAndOpensItsFolder()
		{
			string pictures = Ui.Pictures(2);
			string work = Ui.Scratch();
			MainForm main = Ui.Start(work);
			Ui.SelectInTree(main, pictures);
			bool stayedOpen = false;

			// The first OK, with no name entered, is refused with one message box and leaves the
			// dialog open. The second OK, with a name, saves the favorite.
			var texts = Ui.Dialogs(() => Ui.Menu(main, "Favorites", "Add To Favorites"), add =>
			{
				Ui.Click(add, "OK");
				stayedOpen = add.Visible;
				Ui.Find<TextBox>(add, "TextBoxName").Text = "Holiday";
				Ui.Click(add, "OK");
			});

			Assert.Equal(2, texts.Count);
			Assert.True(stayedOpen);
			// The saved entry is written with a space before "/>", unlike the hand-written file in
			// the first test.
			Assert.Contains("<fav label=\"Holiday\" URL=\"" + pictures + "\" />", File.ReadAllText(Path.Combine(work, "fav.xml")));
			// Moving away first ensures that it is the favorite's click that brings the pictures
			// folder back.
			Ui.SelectInTree(main, work);
			Ui.Menu(main, "Favorites", "Holiday");
			Assert.Equal(pictures, Ui.Shown(main));
			main.Close();
		}

		[Fact]
		public void ExitInRememberModeMakesTheShownFolderTheNextStartFolder()
		{
			string pictures = Ui.Pictures(1);
			string work = Ui.Scratch();
			// Mode "2" is the remember mode. Exit hides the form and stores the shown folder as
			// the home path.
			MainForm main = Ui.Start(work, "GEN_HomeFolderMode", "2");
			Ui.SelectInTree(main, pictures);

			Ui.Menu(main, "File", "Exit");

			Assert.False(main.Visible);
			Assert.Equal(pictures, SDK.GetRegistryString("GEN_HomeFolderPath"));
			// Built without Ui.Start, so the registry keeps the path that Exit stored.
			main = new MainForm();
			main.Show();
			Assert.Equal(pictures, Ui.Shown(main));
			main.Close();
		}
	}
}
