/*
 * Tests of the Tools, Configure and Help menus and of the registry defaults. The album and help
 * tests run in the test assembly's base folder, and the help and empty-album tests also run in an
 * empty scratch folder. Ui.Dialogs hands each modal window to the next handler, closes it when
 * none is left, and returns the window titles and message-box texts. Settings are read back
 * through SDK's registry calls after each dialog closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MyACDSee.Tests
{
	public class ToolsTests
	{
		/// <summary>
		/// The album page is expected to embed HTMLAddons/default.css from this folder, so Start
		/// makes it the working folder.
		/// </summary>
		private static readonly string Program = AppDomain.CurrentDomain.BaseDirectory;

		[Fact]
		public void AlbumHasAFiveColumnTableOfSixthSizeThumbnailsLinkingToFullCopies()
		{
			// Seven 120x60 pictures give a row of five and a row of two. Each thumbnail is a sixth
			// of each side, 20x10, while each full copy keeps 120x60. The copies are named by
			// their index as .jpg, so the seventh picture is 6.jpg on the second row.
			string pictures = Ui.Pictures(Enumerable.Repeat(new Size(120, 60), 7).ToArray());
			MainForm main = Ui.Start(Program);
			Ui.SelectInTree(main, pictures);

			// With no handlers, each box that opens is closed, so the list holds only the album's
			// message.
			var texts = Ui.Dialogs(() => Ui.Menu(main, "Tools", "HTML Album Generator"));

			Assert.Equal(new[] { "Album Generated." }, texts);
			string album = Path.Combine(pictures, "_album");
			string page = File.ReadAllText(Path.Combine(album, "index.html"));
			Assert.Contains(File.ReadAllText(Path.Combine(Program, "HTMLAddons", "default.css")), page);
			// The lazy match takes each table row's inner HTML separately, even across line
			// breaks.
			string[] rows = Regex.Matches(page, "<tr align='center'>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
			Assert.Equal(new[] { 5, 2 }, rows.Take(2).Select(r => Regex.Matches(r, "<td><a href='full/").Count));
			Assert.Contains("<a href='full/6.jpg' target='_blank'><img src='thumb/6.jpg'></a>", rows[1]);
			for(int i = 0; i < 7; i++)
			{
				using(Image full = Image.FromFile(Path.Combine(album, "full", i + ".jpg")))
					Assert.Equal(new Size(120, 60), full.Size);
				using(Image thumb = Image.FromFile(Path.Combine(album, "thumb", i + ".jpg")))
					Assert.Equal(new Size(20, 10), thumb.Size);
			}
			main.Close();
		}

		[Fact]
		public void AlbumOfAFolderWithoutPicturesIsRefused()
		{
			string empty = Ui.Scratch();
			MainForm main = Ui.Start(Program);
			Ui.SelectInTree(main, empty);

			var texts = Ui.Dialogs(() => Ui.Menu(main, "Tools", "HTML Album Generator"));

			// The refusal comes before any output, so no _album folder is created.
			Assert.Equal(new[] { "Folder selected contains no images.\nNo work was done." }, texts);
			Assert.False(Directory.Exists(Path.Combine(empty, "_album")));
			main.Close();
		}

		[Fact]
		public void PreferencesSwitchPagesAndSaveSecondsAsMillisecondsThroughApplyAndOk()
		{
			MainForm main = Ui.Start(Ui.Scratch());
			// pages records the selected tab after each side-bar click, and shownSeconds records
			// what the interval box displays.
			int[] pages = new int[2];
			int shownSeconds = 0;

			Ui.Dialogs(() => Ui.Menu(main, "Configure", "Preferences"), pref =>
			{
				ToolStrip side = Ui.Find<Control>(pref, "PreferencesGroup").Controls.OfType<ToolStrip>().First();
				TabControl tabs = Ui.Find<TabControl>(pref, "PrefTabs");
				Ui.Item(side.Items, "Full screen").PerformClick();
				pages[0] = tabs.SelectedIndex;
				// The stored default of 3000 ms is shown as 3 seconds.
				shownSeconds = (int)Ui.Find<DomainUpDown>(pref, "SlideShowInterval").SelectedItem;
				Ui.Find<CheckBox>(pref, "CheckBoxSlideShow").Checked = true;
				// Index 6 is stored as 7000 ms, and index 4 of the splash length as 5000 ms, one
				// second more than the index.
				Ui.Find<DomainUpDown>(pref, "SlideShowInterval").SelectedIndex = 6;
				Ui.Find<CheckBox>(pref, "ShowStatusBar").Checked = false;
				Ui.Click(pref, "Apply");
				Ui.Item(side.Items, "General").PerformClick();
				pages[1] = tabs.SelectedIndex;
				Ui.Find<DomainUpDown>(pref, "SplashScreenLength").SelectedIndex = 4;
				Ui.Find<RadioButton>(pref, "RadioRemember").Checked = true;
				// Apply saves only the Full screen changes made before it; Cancel then drops the
				// General changes, so the splash stays at 3000 and the mode at "1".
				Ui.Click(pref, "Cancel");
			});

			Assert.Equal(new[] { 1, 0 }, pages);
			Assert.Equal(3, shownSeconds);
			Assert.Equal("1", SDK.GetRegistryString("FS_SlideShowEnabled"));
			Assert.Equal("7000", SDK.GetRegistryString("FS_SlideShowInterval"));
			Assert.Equal("0", SDK.GetRegistryString("FS_ShowStatusBar"));
			Assert.Equal("3000", SDK.GetRegistryString("SS_SplashInterval"));
			Assert.Equal("1", SDK.GetRegistryString("GEN_HomeFolderMode"));
			// Apply also updates the main window's Configure menu checks, not only the registry.
			Assert.True(main.MenuItemSlideShow.Checked);
			Assert.False(main.MenuItemShowStatusBarInFullScreen.Checked);

			Ui.Dialogs(() => Ui.Menu(main, "Configure", "Preferences"), pref =>
			{
				shownSeconds = (int)Ui.Find<DomainUpDown>(pref, "SlideShowInterval").SelectedItem;
				Ui.Find<DomainUpDown>(pref, "SplashScreenLength").SelectedIndex = 4;
				Ui.Find<RadioButton>(pref, "RadioRemember").Checked = true;
				Ui.Click(pref, "OK");
			});

			// Reopening the dialog shows the stored 7000 ms as 7. This time OK saves the splash
			// length and the remember mode, "2".
			Assert.Equal(7, shownSeconds);
			Assert.Equal("5000", SDK.GetRegistryString("SS_SplashInterval"));
			Assert.Equal("2", SDK.GetRegistryString("GEN_HomeFolderMode"));
			main.Close();
		}

		[Fact]
		public void SettingsGetTheirDefaultsOnceAndKeepWhatIsStored()
		{
			// Passing false avoids an exception when the key is already absent.
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\MyACDSee", false);
			SDK.CheckRegistryKeys();
			// CheckRegistryKeys fills in all eight defaults on an empty key. Run again, it keeps a
			// value already stored, as the FS_BgColor check shows.
			Assert.Equal(new[] { "1", "3000", "#000000", "0", "3000", "1", "1", "" },
				new[] { "SS_ShowSplashScreen", "SS_SplashInterval", "FS_BgColor", "FS_SlideShowEnabled", "FS_SlideShowInterval", "FS_ShowStatusBar", "GEN_HomeFolderMode", "GEN_HomeFolderPath" }
				.Select(SDK.GetRegistryString));
			SDK.SetRegistryString("FS_BgColor", "#123456");
			SDK.CheckRegistryKeys();
			Assert.Equal("#123456", SDK.GetRegistryString("FS_BgColor"));
		}

		[Fact]
		public void HelpDialogsShowTheirTextsOrTheFallback()
		{
			// Each entry gives the Help item, the text file it reads from the working folder, and
			// the exact text shown when that file is absent.
			string[][] dialogs = {
				new[] { "Versions History", "history.txt", "Failed to load history file." },
				new[] { "Future Plans", "future.txt", "Failed to load future plans file." },
				new[] { "Partners", "part.txt", "Failed to load parteners file." } };
			// The base folder may hold the text files, while the scratch folder never does, so the
			// fallback path is always exercised.
			foreach(string work in new[] { Program, Ui.Scratch() })
			{
				MainForm main = Ui.Start(work);
				foreach(string[] dialog in dialogs)
				{
					string text = null;
					Ui.Dialogs(() => Ui.Menu(main, "Help", dialog[0]), help =>
					{
						text = Ui.Find<TextBox>(help, "textBox1").Text;
						help.Close();
					});
					string file = Path.Combine(work, dialog[1]);
					Assert.Equal(File.Exists(file) ? File.ReadAllText(file) : dialog[2], text);
				}
				string about = null;
				Ui.Dialogs(() => Ui.Menu(main, "Help", "About"), box =>
				{
					about = Ui.Find<Label>(box, "LabelName").Text;
					Ui.Click(box, "button1");
				});
				Assert.Contains("version " + SDK.GetMajorVersion(), about);
				main.Close();
			}
		}
	}
}
