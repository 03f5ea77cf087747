using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using HyperCoder.Win.FileSystemControls;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MyACDSee.Tests
{
	/// <summary>Drives the program's forms as a user would: folders of pictures, settings, menus, keys and dialogs.</summary>
	static class Ui
	{
		private static readonly string Root = Path.Combine(Path.GetTempPath(), "myacdsee-tests");

		static Ui()
		{
			if(Directory.Exists(Root))
				Directory.Delete(Root, true);
		}

		public static string Scratch()
		{
			string dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>A new folder holding one PNG picture a size, named p0.png, p1.png and so on.</summary>
		public static string Pictures(params Size[] sizes)
		{
			string dir = Scratch();
			for(int i = 0; i < sizes.Length; i++)
				using(Bitmap picture = new Bitmap(sizes[i].Width, sizes[i].Height))
				{
					using(Graphics g = Graphics.FromImage(picture))
						g.Clear(Color.FromArgb(40 * i % 256, 120, 200));
					picture.Save(Path.Combine(dir, "p" + i + ".png"));
				}
			return dir;
		}

		public static string Pictures(int count)
		{
			return Pictures(Enumerable.Repeat(new Size(200, 150), count).ToArray());
		}

		/// <summary>Settings at their defaults with the splash screen off, then the pairs given.</summary>
		public static void Settings(params string[] pairs)
		{
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\MyACDSee", false);
			SDK.CheckRegistryKeys();
			SDK.SetRegistryString("SS_ShowSplashScreen", "0");
			for(int i = 0; i < pairs.Length; i += 2)
				SDK.SetRegistryString(pairs[i], pairs[i + 1]);
		}

		/// <summary>Starts the main window in the working folder given, as Main does.</summary>
		public static MainForm Start(string workingFolder, params string[] settings)
		{
			Directory.SetCurrentDirectory(workingFolder);
			Settings(settings);
			MainForm main = new MainForm();
			main.Show();
			Application.DoEvents();
			return main;
		}

		/// <summary>Expands the tree down to the folder, one level at a time, and selects its node, as clicks do.</summary>
		public static void SelectInTree(MainForm main, string path)
		{
			FolderTreeNode node = (FolderTreeNode)main.FolderTreeCtrl.Nodes[0];
			foreach(string part in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				node.Expand();
				node = node.Nodes.Cast<FolderTreeNode>().First(n => n.Text == part);
			}
			main.FolderTreeCtrl.SelectedNode = node;
		}

		public static string Shown(MainForm main)
		{
			return ((FolderTreeNode)main.FolderTreeCtrl.SelectedNode).FilePath;
		}

		public static ComboBox Address(MainForm main)
		{
			return Find<ToolStrip>(main, "toolBar3").Items.OfType<ToolStripComboBox>().First().ComboBox;
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true)[0];
		}

		public static ToolStripItem Item(ToolStripItemCollection items, string text)
		{
			return items.Cast<ToolStripItem>().First(i => i.Text.StartsWith(text));
		}

		/// <summary>Clicks an item of one of the main window's menus.</summary>
		public static void Menu(Form form, string menu, string item)
		{
			ToolStripMenuItem top = (ToolStripMenuItem)Item(Find<MenuStrip>(form, "menuBar1").Items, menu);
			Item(top.DropDownItems, item).PerformClick();
		}

		public static void Raise(Control control, string handler, EventArgs e)
		{
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		public static void Key(Form form, char key)
		{
			Raise(form, "OnKeyPress", new KeyPressEventArgs(key));
		}

		public static string Status(Form form, string statusBar, int panel)
		{
			return Find<StatusBar>(form, statusBar).Panels[panel].Text;
		}

		/// <summary>The thumbnails shown, in the order of the folder's images.</summary>
		public static AdvancedPictureBox[] Thumbnails(MainForm main)
		{
			return Find<Panel>(main, "FilesPreview").Controls.OfType<AdvancedPictureBox>().ToArray();
		}

		/// <summary>
		/// Runs the action; each modal dialog or message box that it opens is handed to the next
		/// handler, or closed where none is left. Returns the dialogs' texts, message boxes by their message.
		/// </summary>
		public static List<string> Dialogs(Action action, params Action<Form>[] handlers)
		{
			List<string> texts = new List<string>();
			List<Form> seen = new List<Form>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
				if(dialog == null)
					return;
				seen.Add(dialog);
				FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				texts.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
				// The handler runs after this tick, so that the timer can serve the dialogs it opens.
				Action<Form> handle = seen.Count <= handlers.Length ? handlers[seen.Count - 1] : f => f.Close();
				dialog.BeginInvoke((MethodInvoker)delegate { handle(dialog); });
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			return texts;
		}

		public static void Click(Form dialog, string button)
		{
			Find<Button>(dialog, button).PerformClick();
		}

		/// <summary>Lets the forms run for a while, as the message loop would.</summary>
		public static void Wait(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while(DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}
	}
}
