using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;
using HyperCoder.Win.FileSystemControls;

namespace MyACDSee
{
	/// <summary>
	/// The shared services of MyACDSee: settings in the registry, the version, thumbnails and their
	/// cache file, and the folder tree's navigation.
	/// </summary>
	public class SDK
	{
		private const string RegistryPath = @"Software\MyACDSee";
		private const string CashFileName = "myACDSeeCash.macdc";

		// Each setting's name and its default; the intervals are whole seconds, in milliseconds.
		private static readonly string[,] Defaults = {
			{"SS_ShowSplashScreen", "1"},
			{"SS_SplashInterval", "3000"},
			{"FS_BgColor", "#000000"},
			{"FS_SlideShowEnabled", "0"},
			{"FS_SlideShowInterval", "3000"},
			{"FS_ShowStatusBar", "1"},
			{"GEN_HomeFolderMode", "1"},
			{"GEN_HomeFolderPath", ""}};

		[DllImport("user32.dll")]
		public static extern int SystemParametersInfo(int action, int param, string value, int flags);

		public static void CheckRegistryKeys()
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath);
			for(int i = 0; i < Defaults.GetLength(0); i++)
				if(key.GetValue(Defaults[i, 0]) == null)
					key.SetValue(Defaults[i, 0], Defaults[i, 1]);
			key.Close();
		}

		public static string GetRegistryString(string name)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath);
			string value = (string)key.GetValue(name, "");
			key.Close();
			return value;
		}

		public static void SetRegistryString(string name, string value)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath);
			key.SetValue(name, value);
			key.Close();
		}

		public static string GetMajorVersion()
		{
			Version version = Assembly.GetExecutingAssembly().GetName().Version;
			return version.Major + "." + version.Minor;
		}

		public static bool IsImage(string fileName)
		{
			switch(Path.GetExtension(fileName).ToLower())
			{
				case ".jpg":
				case ".jpeg":
				case ".gif":
				case ".bmp":
				case ".png":
					return true;
			}
			return false;
		}

		/// <summary>
		/// Builds the thumbnails of the image files, in their order, from item 1 on, and writes them
		/// to the folder's cache file. Item 0 is a placeholder.
		/// </summary>
		public static ArrayList GetImageArray(DirectoryInfo folder, FileInfo[] files, string path, ProgressBar bar)
		{
			ArrayList images = new ArrayList();
			images.Add("MyACDSee thumbnails");
			foreach(FileInfo file in files)
			{
				bar.PerformStep();
				if(!IsImage(file.Name))
					continue;
				using(System.Drawing.Image original = System.Drawing.Image.FromFile(Path.Combine(path, file.Name)))
				{
					int width = original.Width, height = original.Height;
					while(width > 90)
						width /= 2;
					while(height > 90)
						height /= 2;
					images.Add(new System.Drawing.Bitmap(original, width, height));
				}
			}
			try
			{
				using(FileStream cash = File.Create(Path.Combine(path, CashFileName)))
					new BinaryFormatter().Serialize(cash, images);
			}
			catch(Exception)
			{
				// A folder that can't be written is shown without a cache.
			}
			return images;
		}

		public static ArrayList GetImageArrayFromCash(string path)
		{
			using(FileStream cash = File.OpenRead(Path.Combine(path, CashFileName)))
				return (ArrayList)new BinaryFormatter().Deserialize(cash);
		}

		/// <summary>Expands the tree down to the folder and selects its node; a path that is not a folder changes nothing.</summary>
		public static void ExpandToFolder(FolderTree tree, string path)
		{
			if(path == null || !Directory.Exists(path))
				return;
			ArrayList chain = new ArrayList();
			for(DirectoryInfo folder = new DirectoryInfo(path); folder != null; folder = folder.Parent)
				chain.Insert(0, folder.FullName.TrimEnd('/', '\\'));

			TreeNodeCollection nodes = tree.Nodes;
			FolderTreeNode found = null;
			foreach(string step in chain)
			{
				if(found != null)
					found.Expand();
				found = null;
				foreach(FolderTreeNode node in nodes)
					if(string.Compare(node.FilePath.TrimEnd('/', '\\'), step, true) == 0)
						found = node;
				if(found == null)
					return;
				nodes = found.Nodes;
			}
			tree.SelectedNode = found;
		}

		public static void alert(string text)
		{
			MessageBox.Show(text);
		}
	}
}
