/*
 * Presents a checkbox tree of the desktop, the documents folder, the logical drives and their
 * subfolders, and keeps m_list_of_directories in step with which nodes are checked. The
 * constructor seeds the list from the caller's paths, loads icons into ImgLstIcons, adds one node
 * per lettered drive and the first level of folders under the documents folder. From then on,
 * BeforeExpand fills in the children of each child of the node being expanded. Each node's Name
 * and Tag hold its path with a trailing backslash: AddDirectories lists the Name, and check state
 * is matched against the Tag. mb_ignore_check_event stops check changes made by code from editing
 * the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;

namespace AriaGUI
{
    [FileIOPermission(SecurityAction.Demand, Unrestricted = true)]
    public partial class FormFolderBrowser : Form
    {
        /// <summary>
        /// Mirrors the shell32 SHFILEINFO layout so Marshal.SizeOf yields the size SHGetFileInfo
        /// expects; the fixed lengths 260 and 80 keep the inline character buffers at their
        /// declared widths.
        /// </summary>
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        /// <summary>
        /// Chosen paths, each ending in a backslash and matched by exact, case-sensitive string
        /// comparison against node Tags; internal so the caller can read the result after the
        /// dialog closes.
        /// </summary>
        internal List<string> m_list_of_directories = new List<string>();

        /// <summary>
        /// True while code sets Checked itself, so TreeFileSystem_AfterCheck returns without
        /// touching m_list_of_directories; the handler also sets it to ignore re-entrant events.
        /// </summary>
        private bool mb_ignore_check_event = false;

        /// <summary>
        /// Asks SHGetFileInfo to fill hIcon; since SHGFI_LARGEICON is zero, passing SHGFI_ICON
        /// alone yields the large icon.
        /// </summary>
        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_LARGEICON = 0x0;
        private const uint SHGFI_SMALLICON = 0x1;

        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("shell32.dll")]
        private static extern IntPtr ExtractIcon(IntPtr hInst, string lpszExeFileName, int nIconIndex);

        /// <summary>
        /// A null collection leaves the list empty, and every item must be a string or the foreach
        /// cast throws; items are copied before the tree is built so the check states set below can
        /// consult them.
        /// </summary>
        public FormFolderBrowser(System.Windows.Forms.ListBox.ObjectCollection paths)
        {
            TreeNode tn = null;

            if (!object.ReferenceEquals(paths, null))
                foreach (string p in paths)
                    m_list_of_directories.Add(p);

            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();

            //
            // Add any constructor code after InitializeComponent(..) call
            //
            IntPtr h_inst = Marshal.GetHINSTANCE(typeof(FormFolderBrowser).Module);
            IntPtr h_icon = IntPtr.Zero;
            // Each ExtractIcon call below reads one icon from the system shell32.dll by index and
            // stores it in ImgLstIcons under the key the nodes then refer to.
            string sz_shell32 = Path.Combine(Environment.SystemDirectory, "shell32.dll");

            h_icon = ExtractIcon(h_inst, sz_shell32, 34);
            this.ImgLstIcons.Images.Add("Desktop", Icon.FromHandle(h_icon));
            this.TreeFileSystem.Nodes["NodeDesktop"].ImageKey = "Desktop";
            this.TreeFileSystem.Nodes["NodeDesktop"].SelectedImageKey = "Desktop";
            // The desktop path plus a backslash matches the trailing-backslash form kept in
            // m_list_of_directories, so the node's Checked can be restored from that list.
            this.TreeFileSystem.Nodes["NodeDesktop"].Tag = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\";
            this.TreeFileSystem.Nodes["NodeDesktop"].Checked = m_list_of_directories.Contains(this.TreeFileSystem.Nodes["NodeDesktop"].Tag.ToString());

            h_icon = ExtractIcon(h_inst, sz_shell32, 126);
            this.ImgLstIcons.Images.Add("Documents", Icon.FromHandle(h_icon));
            this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeDocuments"].ImageKey = "Documents";
            this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeDocuments"].SelectedImageKey = "Documents";
            this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeDocuments"].Tag = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
            this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeDocuments"].Checked = m_list_of_directories.Contains(this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeDocuments"].Tag.ToString());
            
            h_icon = ExtractIcon(h_inst, sz_shell32, 15);
            this.ImgLstIcons.Images.Add("Computer", Icon.FromHandle(h_icon));
            this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeComputer"].ImageKey = "Computer";
            this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeComputer"].SelectedImageKey = "Computer";
            // My Computer has no file system path, so it carries a fixed pseudo-path as Tag that
            // can still be checked and stored.
            this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeComputer"].Tag = "MyComputer\\";
            this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeComputer"].Checked = m_list_of_directories.Contains(this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeComputer"].Tag.ToString());

            // FixedDrive, Folder and OpenFolder are registered here for the drive and folder nodes
            // created later, so AddIconFromHandle finds the Folder key already present.
            h_icon = ExtractIcon(h_inst, sz_shell32, 8);
            this.ImgLstIcons.Images.Add("FixedDrive", Icon.FromHandle(h_icon));

            h_icon = ExtractIcon(h_inst, sz_shell32, 3);
            this.ImgLstIcons.Images.Add("Folder", Icon.FromHandle(h_icon));

            h_icon = ExtractIcon(h_inst, sz_shell32, 4);
            this.ImgLstIcons.Images.Add("OpenFolder", Icon.FromHandle(h_icon));

            string[] drives = null;
            
            try
            {
                // Any exception from listing or adding drives is swallowed, leaving My Computer
                // with whatever drive nodes were added before it.
                drives = Directory.GetLogicalDrives();

                tn = this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeComputer"];                                                // Get "My Computer"
                
                TreeNode tn2 = null;

                foreach (string drive in drives)
                {
                    if (drive.ToLower().ToCharArray()[0] >= 'a' && drive.ToLower().ToCharArray()[0] <= 'z')                         // only scan letter sorted volumes
                    {
                        DriveInfo dr = new DriveInfo(drive[0].ToString());

                        this.mb_ignore_check_event = true;                                                                              // we don't want to trigger the check event now
                        // Name and Tag are the root string such as C:\ while the label drops the
                        // trailing backslash, giving C:; a drive's subfolders are not listed until
                        // My Computer is expanded.
                        tn2 = tn.Nodes.Add(drive, drive.TrimEnd(new char[] { '\\' }), "FixedDrive", "FixedDrive");
                        tn2.Tag = tn2.Name;
                        if (this.m_list_of_directories.Contains(tn2.Tag.ToString()))
                            tn2.Checked = true;
                        this.mb_ignore_check_event = false;
                    }
                }
            }
            catch (System.Exception) { }

            tn = this.TreeFileSystem.Nodes["NodeDesktop"].Nodes["NodeDocuments"];
            // Renamed to the folder path because AddDirectories lists parentNode.Name; after this,
            // lookups by NodeDocuments no longer find the node, so this must follow every such
            // lookup above.
            tn.Name = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
            AddDirectories(tn);

            // Expanding Desktop raises BeforeExpand, but its FullPath matches neither prefix, so
            // nothing is loaded.
            this.TreeFileSystem.Nodes["NodeDesktop"].Expand();
        }

        /// <summary>
        /// FullPath is built from node Text joined by backslashes, so the prefixes pick nodes under
        /// My Computer and My Documents, such as Desktop\My Computer\C:. Repeat expansions add no
        /// duplicates because AddDirectories skips keys already present.
        /// </summary>
        private void TreeFileSystem_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.FullPath.StartsWith(@"Desktop\My Computer") || e.Node.FullPath.StartsWith(@"Desktop\My Documents"))
                foreach (TreeNode tn in e.Node.Nodes)
                    AddDirectories(tn);
        }

        /// <summary>
        /// Lists the subfolders of the path in parentNode.Name and adds each missing one as a child
        /// keyed by its path plus a backslash. Any exception, such as an unreadable folder or a
        /// drive that is not ready, ends the listing with no further children added.
        /// </summary>
        private void AddDirectories(TreeNode parentNode)
        {
            string[] sz_directories= null;
            string sz_key = string.Empty;

            TreeNode tn = null;

            try
            {
                sz_directories = Directory.GetDirectories(parentNode.Name);

                foreach (string sz_dir in sz_directories)
                {
                    if (!parentNode.Nodes.ContainsKey(sz_dir + "\\"))
                    {
                        // A folder with a usable desktop.ini gets its own icon key; otherwise it
                        // uses the shared Folder key, and only that key swaps to OpenFolder when
                        // selected.
                        if(!AddIconFromDesktopIni(sz_dir, ref sz_key))
                        {
                            sz_key = "Folder";
                            AddIconFromHandle(sz_dir, sz_key);
                        }

                        this.mb_ignore_check_event = true;
                        // The label is the path with the parent's Name removed: for parent C:\ and
                        // folder C:\Windows it is Windows, which works because every Name ends in
                        // a backslash.
                        tn = parentNode.Nodes.Add(sz_dir + "\\", sz_dir.Remove(0, parentNode.Name.Length), sz_key, (sz_key == "Folder") ? "OpenFolder" : sz_key);
                        tn.Tag = tn.Name;
                        tn.Checked = this.m_list_of_directories.Contains(tn.Tag.ToString());
                        // Reset so the next folder does not inherit this one's key, since
                        // AddIconFromDesktopIni leaves sz_key unchanged when it returns false
                        // early.
                        sz_key = string.Empty;
                        this.mb_ignore_check_event = false;
                    }
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Adds the shell's icon for sz_directory under sz_key unless the key already exists, in
        /// which case it returns at once; with the key Folder, added in the constructor, it returns
        /// there. It reports true on every path.
        /// </summary>
        private bool AddIconFromHandle(string sz_directory, string sz_key)
        {
            if (this.ImgLstIcons.Images.ContainsKey(sz_key))
                return true;

            SHFILEINFO shinfo = new SHFILEINFO(); 

            SHGetFileInfo(sz_directory, 0, ref shinfo, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shinfo), SHGFI_ICON);

            Icon i = Icon.FromHandle(shinfo.hIcon);
            this.ImgLstIcons.Images.Add(sz_key, i);

            return true;
        }

        /// <summary>
        /// Reads the folder's desktop.ini and, when it names an icon file and index that resolve,
        /// adds that icon under the key file path, underscore, index and hands the key back in
        /// sz_key. For example, IconFile=folder.ico with IconIndex=0 in folder D:\x gives
        /// D:\x\folder.ico_0. Every false return before the key is built leaves sz_key untouched.
        /// </summary>
        private bool AddIconFromDesktopIni(string sz_directory, ref string sz_key)
        {
            IntPtr h_inst = Marshal.GetHINSTANCE(typeof(FormFolderBrowser).Module);

            string sz_ini = Path.Combine(sz_directory, @"desktop.ini");
            string sz_icon_file = string.Empty;
            string sz_icon_index = string.Empty;

            string sz_in=string.Empty;
            string[] sz_arr=null;

            int n_icon_index = 0;

            if (!File.Exists(sz_ini))
                return false;

            try
            {
                using (TextReader tr = new StreamReader(sz_ini))
                {
                    // Every line is scanned and the last match wins; IconIndex is tested first, so
                    // a line containing both words counts as the index.
                    while ((sz_in = tr.ReadLine()) != null)
                    {
                        if (sz_in.Contains("IconIndex"))
                            sz_icon_index = sz_in;
                        else if(sz_in.Contains("IconFile"))
                            sz_icon_file = sz_in;
                    }
                }
            }
            catch(Exception) { return false;}

            if (sz_icon_file == string.Empty || sz_icon_index == string.Empty)
                return false;

            // The value must be split by exactly one '='; a path holding another '=' makes the
            // file unusable.
            sz_arr = sz_icon_file.Split(new char[] { '=' });

            if (sz_arr.Length != 2)
                return false;

            sz_icon_file = sz_arr[1].Trim();
            sz_icon_file = sz_icon_file.ToLower();

            // The value was lowercased, so this match on %systemroot% ignores the case written in
            // the file.
            if (sz_icon_file.Contains(@"%systemroot%"))
                sz_icon_file = sz_icon_file.Replace(@"%systemroot%", Environment.GetEnvironmentVariable(@"systemroot"));

            // The name is tried as given first, absolute or relative to the working directory,
            // then relative to the folder itself.
            if (!File.Exists(sz_icon_file))
            {
                if (!File.Exists(Path.Combine(sz_directory, sz_icon_file)))
                    return false;
                else
                    sz_icon_file = Path.Combine(sz_directory, sz_icon_file);
            }

            sz_arr = sz_icon_index.Split(new char[] { '=' });

            if (sz_arr.Length != 2)
                return false;
            
            try
            {
                n_icon_index = int.Parse(sz_arr[1].Trim());
            }
            catch (Exception) { return false; }

            sz_key = sz_icon_file + "_" + n_icon_index.ToString();

            // Many folders pointing at the same file and index share one key, so the icon is
            // extracted once.
            if(this.ImgLstIcons.Images.ContainsKey(sz_key))
                return true;

            try
            {
                this.ImgLstIcons.Images.Add(sz_key, Icon.FromHandle(ExtractIcon(h_inst, sz_icon_file, n_icon_index)));
            }
            catch (System.Exception) { return false; }

            return true;
        }

        /// <summary>
        /// Adds the node's Tag when it becomes checked and is absent, and removes it when unchecked
        /// and present, so this handler never adds a duplicate.
        /// </summary>
        private void TreeFileSystem_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if(this.mb_ignore_check_event)
                return;
            this.mb_ignore_check_event = true;

            if (!this.m_list_of_directories.Contains(e.Node.Tag.ToString()) && e.Node.Checked)
                this.m_list_of_directories.Add(e.Node.Tag.ToString());
            else if (this.m_list_of_directories.Contains(e.Node.Tag.ToString()) && !e.Node.Checked)
                this.m_list_of_directories.Remove(e.Node.Tag.ToString());

            this.mb_ignore_check_event = false;
        }

        /// <summary>
        /// Sets every descendant's Checked to the parent's, depth first; each assignment raises
        /// AfterCheck unless mb_ignore_check_event is set, so the list follows the cascade.
        /// </summary>
        private void CheckChildren(TreeNode parentNode)
        {
            foreach(TreeNode tn in parentNode.Nodes)
            {
                tn.Checked = parentNode.Checked;
                if (tn.Nodes.Count > 0)
                    this.CheckChildren(tn);
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// On a modal dialog, setting DialogResult closes the form; BtnCancel is also the form's
        /// CancelButton, which gives the same result.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
