// A small working replacement for the outside HyperCoder.Win.FileSystemControls folder tree, which no
// package registry serves. Written from the program's use of it: a TreeView of the file system's
// folders, loaded as they are expanded, that reports each selected folder by its own AfterSelect.
using System;
using System.IO;
using System.Windows.Forms;

namespace HyperCoder.Win.FileSystemControls
{
	public class FolderTreeNode : TreeNode
	{
		public readonly string FilePath;
		internal bool Loaded;

		public FolderTreeNode(string filePath, string text) : base(text)
		{
			FilePath = filePath;
		}
	}

	public class AfterSelectEventArgs : EventArgs
	{
		public readonly FolderTreeNode Node;

		public AfterSelectEventArgs(FolderTreeNode node)
		{
			Node = node;
		}
	}

	public class FolderTree : TreeView
	{
		public delegate void AfterSelectEventHandler(object sender, AfterSelectEventArgs e);
		public new event AfterSelectEventHandler AfterSelect;

		public FolderTree()
		{
			foreach(string drive in Directory.GetLogicalDrives())
				Nodes.Add(NewNode(drive, drive));
		}

		/// <summary>A folder's node carries an empty child, so that it can be expanded before its subfolders are read.</summary>
		private static FolderTreeNode NewNode(string path, string text)
		{
			FolderTreeNode node = new FolderTreeNode(path, text);
			node.Nodes.Add(new FolderTreeNode("", ""));
			return node;
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			FolderTreeNode node = (FolderTreeNode)e.Node;
			if(!node.Loaded)
			{
				node.Loaded = true;
				node.Nodes.Clear();
				try
				{
					DirectoryInfo[] folders = new DirectoryInfo(node.FilePath).GetDirectories();
					Array.Sort(folders, delegate(DirectoryInfo a, DirectoryInfo b) { return string.CompareOrdinal(a.Name, b.Name); });
					foreach(DirectoryInfo folder in folders)
						node.Nodes.Add(NewNode(folder.FullName, folder.Name));
				}
				catch(Exception)
				{
					// A folder that can't be read shows no children.
				}
			}
			base.OnBeforeExpand(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if(AfterSelect != null)
				AfterSelect(this, new AfterSelectEventArgs((FolderTreeNode)e.Node));
		}
	}
}
