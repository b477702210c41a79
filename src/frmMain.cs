/*
 * Lists a chosen folder's image and game package files in a tree, previews plain images directly,
 * and finds PNG images embedded inside package files. Choosing a folder fills the tree through
 * GetFileInfo. Selecting a package node hands its path through the shared FileName field to the
 * background worker, which copies the whole file into msPng and records each PNG's byte offset and
 * length as rows of the PngList table in ds. On completion the grid binds to that table and the
 * first PNG is shown. A row click writes msPng out to tmp.dat, copies the row's byte range into
 * tmp.png and draws it onto a 24-bit bitmap filled with ImgBackColor. The browse button, tree and
 * grid are disabled while the worker runs, so nothing in the UI can start a second scan or read ds
 * or msPng until RunWorkerCompleted turns them back on.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

namespace TheSims3FileView {
    public partial class frmMain : Form {
        /// <summary>
        /// Background that decoded PNGs are drawn over. The load handler also copies it to the
        /// picture box; the color dialog changes it only for images rendered later.
        /// </summary>
        private Color ImgBackColor = Color.White;
        /// <summary>
        /// In-memory copy of the last scanned file. DoWork fills it, and the completed handler and
        /// row clicks cut PNG bytes out of it.
        /// </summary>
        private MemoryStream msPng;
        /// <summary>
        /// Holds the PngList table from the last scan. Grid row indexes match this table's row
        /// indexes because the columns are not sortable.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Path of the package to scan. It is set on the UI thread before RunWorkerAsync and read
        /// by DoWork on the worker thread.
        /// </summary>
        private string FileName;
        /// <summary>
        /// Path whose PNG list is currently shown, or null when the list is empty.
        /// </summary>
        private string tmpPath;
        public frmMain() {
            InitializeComponent();
        }

        /// <summary>
        /// Setting index 0 raises SelectedIndexChanged and so selects Zoom mode. The separator
        /// makes FullPath a real path: root text C:\Games plus child Mods plus a.package joins to
        /// C:\Games\Mods\a.package.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e) {
            tscbImageSize.SelectedIndex = 0;
            pbPic.BackColor = ImgBackColor;
            tvFloderPackage.PathSeparator = Path.DirectorySeparatorChar.ToString();
        }

        /// <summary>
        /// Adds each subdirectory of filePath under node before any file, recursing into every
        /// subdirectory, then adds each file whose extension is on the list. An exception ends the
        /// listing of that folder only, and nodes added before it stay. Each recursive call catches
        /// its own errors, so an unreadable subfolder still appears, empty or partial, and its
        /// siblings are still listed.
        /// </summary>
        private void GetFileInfo(string filePath, TreeNode node) {

            DirectoryInfo dir = new DirectoryInfo(filePath);
            try {
                foreach (DirectoryInfo subdir in dir.GetDirectories()) {
                    TreeNode subnode = new TreeNode(subdir.Name);
                    subnode.Tag = subdir.Name;
                    GetFileInfo(filePath + "\\" + subdir.Name, subnode);
                    node.Nodes.Add(subnode);
                }
                foreach (FileInfo file in dir.GetFiles()) {
                    // Upper-casing makes the match case-insensitive. A name with no extension
                    // falls to default.
                    switch (Path.GetExtension(file.Name.ToUpper())) {
                        case ".JPG":
                        case ".JPEG":
                        case ".BMP":
                        case ".PNG":
                        case ".GIF":
                        case ".SIM":
                        case ".NHD":
                        case ".DBC":
                        case ".EBC":
                        case ".WORLD":
                        case ".PACKAGE":
                        case ".SIMS3PACK":
                            TreeNode FileNode = new TreeNode();
                            FileNode.Text = file.Name;
                            FileNode.Tag = file.Name;
                            node.Nodes.Add(FileNode);
                            break;
                        default:
                            break;
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// The tree is rebuilt only when the dialog returns OK. Cancel leaves the current tree,
        /// preview and list untouched.
        /// </summary>
        private void btnSelPath_Click(object sender, EventArgs e) {
            FolderBrowserDialog FolderBrowser1 = new FolderBrowserDialog();
            FolderBrowser1.Description = "请选择需要查看的 Sims3Pack / Package 所在目录:";
            FolderBrowser1.SelectedPath = this.txtPath.Text;
            if (FolderBrowser1.ShowDialog() == DialogResult.OK) {
                this.bkwPngList.CancelAsync();
                this.tvFloderPackage.Nodes.Clear();
                this.txtPath.Text = FolderBrowser1.SelectedPath;
                TreeNode rootnode = new TreeNode();
                rootnode.Text = txtPath.Text;
                // The tree is filled while the root node is still detached, and the root is added
                // to the control only once it is complete.
                GetFileInfo(txtPath.Text, rootnode);
                this.tvFloderPackage.Nodes.Add(rootnode);
                pbPic.Image = Properties.Resources.NoImage;
                dgvPngList.Enabled = true;
                tsmiExpImg.Enabled = false;
                tsslStatus.Text = "";
                // The file menu is attached only here, so Open and Delete are reachable only after
                // a folder has been loaded.
                tvFloderPackage.ContextMenuStrip = cmsFileMenu;
                tspbStatus.Style = ProgressBarStyle.Blocks;
                // Besides clearing rows, this resets tmpPath so the same package is scanned again
                // if it is selected in the new tree.
                this.RemovePngList();
                FolderBrowser1.Dispose();
            }
        }

        /// <summary>
        /// Each child's Checked change raises AfterCheck again, so one check cascades through the
        /// whole subtree, not just the direct children.
        /// </summary>
        private void tvFloderPackage_AfterCheck(object sender, TreeViewEventArgs e) {
            TreeNode nodeParent = e.Node;
            foreach (TreeNode node in nodeParent.Nodes) {
                node.Checked = e.Node.Checked;
            }
        }

        /// <summary>
        /// Relabels the Open menu item for a file or a folder; a path that is neither keeps the old
        /// label. Only existing files are previewed. Plain images are shown at once, and
        /// package-type files start a background scan. Any exception is swallowed, leaving whatever
        /// the handler had already updated.
        /// </summary>
        private void tvFloderPackage_AfterSelect(object sender, TreeViewEventArgs e) {
            try {
                string FilePath = tvFloderPackage.SelectedNode.FullPath;
                if (isFile(FilePath) == true && isDir(FilePath) == false) {
                    tsmiOpen.Text = "打开所选文件(&O)";
                } else {
                    if (isFile(FilePath) == false && isDir(FilePath) == true) {
                        tsmiOpen.Text = "打开所选文件夹(&O)";
                    }
                }
                if (File.Exists(FilePath) == true && Directory.Exists(FilePath) == false) {
                    pbPic.Image = Properties.Resources.NoImage;
                    tsmiExpImg.Enabled = false;
                    if (File.Exists(FilePath) == true) {
                        FileInfo file = new FileInfo(FilePath);
                        switch (file.Extension.ToUpper()) {
                            case ".JPG":
                            case ".JPEG":
                            case ".GIF":
                            case ".PNG":
                            case ".BMP":
                                this.RemovePngList();
                                // A Bitmap built from a file keeps that file open until it is
                                // disposed. Copying the image into a new bitmap and disposing the
                                // original leaves nothing holding the file. Unlike the PNG path,
                                // the new bitmap is not cleared with ImgBackColor first.
                                Image image = new Bitmap(FilePath);
                                Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
                                Graphics g = Graphics.FromImage(bitmap);
                                g.DrawImage(image, 0, 0);
                                pbPic.Image = bitmap;
                                g.Dispose();
                                image.Dispose();
                                break;
                            case ".NHD":
                            case ".DBC":
                            case ".SIM":
                            case ".EBC":
                            case ".WORLD":
                            case ".SIMS3PACK":
                            case ".PACKAGE":
                                // tmpPath skips the rescan when the same package is selected
                                // again while its list is still shown.
                                if (tmpPath != FilePath) {
                                    FileName = FilePath;
                                    this.RemovePngList();
                                    tmpPath = FilePath;
                                    tsslStatus.Text = "正在获取 " + file.Name + " 文件内所包含的PNG图片信息...";
                                    // These controls stay disabled until RunWorkerCompleted. That
                                    // prevents another selection from calling RunWorkerAsync while
                                    // the worker is busy, which would throw.
                                    btnSelPath.Enabled = false;
                                    tvFloderPackage.Enabled = false;
                                    dgvPngList.Enabled = false;
                                    tspbStatus.Style = ProgressBarStyle.Marquee;
                                    bkwPngList.RunWorkerAsync();
                                }
                                break;
                        }
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Runs on a worker thread and passes its result through the ds and msPng fields rather
        /// than e.Result. It checks every byte offset for the PNG signature, and from each hit it
        /// searches forward for the first IEND marker.
        /// </summary>
        private void bkwPngList_DoWork(object sender, DoWorkEventArgs e) {
            FileStream fs1 = null;
            try {
                // A fresh DataSet per scan: a scan that fails leaves it without the PngList table.
                ds = new DataSet();
                if (FileName != null && FileName != "" && File.Exists(FileName)) {
                    msPng = new MemoryStream();
                    fs1 = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                    // The whole file is read into one array. A file too large for one array throws
                    // here, and the catch leaves ds without a table.
                    byte[] big = new byte[fs1.Length];
                    fs1.Read(big, 0, big.Length);
                    msPng.Write(big, 0, big.Length);
                    // head1 to head8 are the PNG signature. tail1 to tail8 are the IEND
                    // chunk type and its CRC, which close every PNG.
                    byte head1 = 0x89;
                    byte head2 = 0x50;
                    byte head3 = 0x4e;
                    byte head4 = 0x47;
                    byte head5 = 0x0d;
                    byte head6 = 0x0a;
                    byte head7 = 0x1a;
                    byte head8 = 0x0a;    //PNG头
                    byte tail1 = 0x49;
                    byte tail2 = 0x45;
                    byte tail3 = 0x4e;
                    byte tail4 = 0x44;
                    byte tail5 = 0xae;
                    byte tail6 = 0x42;
                    byte tail7 = 0x60;
                    byte tail8 = 0x82;  //PNG尾
                    int file_Len = (int)fs1.Length;
                    int number = 0;
                    bool tailFound = false;
                    int imgLength = 0;
                    DataTable dt = new DataTable("PngList");
                    dt.Columns.Add("ImageName", System.Type.GetType("System.String"));
                    dt.Columns.Add("ImageHead", System.Type.GetType("System.String"));
                    dt.Columns.Add("ImageLenght", System.Type.GetType("System.String"));
                    // Stopping at file_Len - 7 keeps i + 7 inside the array. For a 20-byte file
                    // the last i is 12, which compares bytes 12 through 19.
                    for (int i = 0; i < file_Len - 7; i++) {
                        if (head1 == big[i] && head2 == big[i + 1] && head3 == big[i + 2] && head4 == big[i + 3] && head5 == big[i + 4] && head6 == big[i + 5] && head7 == big[i + 6] && head8 == big[i + 7]) {
                            // Only the first tail at or after this header is recorded. tailFound
                            // then blocks later tails until it is reset for the next header. A
                            // header with no tail after it adds no row.
                            for (int j = i; j < file_Len - 7; j++) {
                                if (tailFound == false) {
                                    if (tail1 == big[j] && tail2 == big[j + 1] && tail3 == big[j + 2] && tail4 == big[j + 3] && tail5 == big[j + 4] && tail6 == big[j + 5] && tail7 == big[j + 6] && tail8 == big[j + 7]) {
                                        // The stored length runs from this header through the
                                        // eight tail bytes.
                                        imgLength = j - i + 8;
                                        tailFound = true;
                                        try {
                                            // Example: a header at offset 100 and IEND bytes
                                            // starting at 1000 give a row with offset 100 and
                                            // length 908, covering bytes 100 to 1007. A header
                                            // inside an earlier image's span still starts its own
                                            // row.
                                            DataRow dr = dt.NewRow();
                                            // Rows are named in the order their headers appear in
                                            // the file, starting from 1.
                                            dr[0] = "图片" + Convert.ToString(number + 1);
                                            // Offset and length are stored as strings and read back with
                                            // Convert.ToInt32.
                                            dr[1] = i.ToString();
                                            dr[2] = imgLength.ToString();
                                            dt.Rows.Add(dr);
                                            number++;
                                        } catch {
                                        }
                                    }
                                }
                            }
                            tailFound = false;
                        }
                    }
                    // The table is attached only after the full scan, so an exception midway
                    // leaves ds with no PngList table at all.
                    ds.Tables.Add(dt);
                }
            } catch {
            } finally {
                // Only the file handle is closed here. msPng stays open because later handlers
                // read from it.
                if (fs1 != null)
                    fs1.Close();
            }
        }

        /// <summary>
        /// Runs on the UI thread, re-enables the controls, binds the grid and previews the first
        /// PNG. When ds has no PngList table, the lookup returns null, DefaultView throws, and the
        /// catch shows the placeholder image. Export stays disabled after this automatic preview;
        /// only a row click enables it.
        /// </summary>
        private void bkwPngList_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            tsslStatus.Text = "";
            this.tspbStatus.Style = ProgressBarStyle.Blocks;
            this.btnSelPath.Enabled = true;
            this.tvFloderPackage.Enabled = true;
            this.tvFloderPackage.Focus();
            this.dgvPngList.Enabled = true;
            try {
                this.dgvPngList.DataSource = ds.Tables["PngList"].DefaultView;
                if (dgvPngList.RowCount > 0) {
                    // The bytes go from memory to tmp.dat in the application folder, then the
                    // row's range goes into tmp.png. Cells[1] is the offset and Cells[2] is the
                    // length, following the column order name, head, length.
                    FileStream fs = new FileStream(Application.StartupPath + "\\tmp.dat", FileMode.Create, FileAccess.Write);
                    msPng.WriteTo(fs);
                    fs.Close();
                    fs.Dispose();
                    byte[] big = new byte[Convert.ToInt32(dgvPngList.Rows[0].Cells[2].Value.ToString())];
                    FileStream fs1 = new FileStream(Application.StartupPath + "\\tmp.dat", FileMode.Open, FileAccess.Read);
                    fs1.Seek(Convert.ToInt32(dgvPngList.Rows[0].Cells[1].Value.ToString()), SeekOrigin.Begin);
                    fs1.Read(big, 0, big.Length);
                    fs1.Close();
                    fs1.Dispose();
                    FileStream fs2 = new FileStream(Application.StartupPath + "\\tmp.png", FileMode.Create, FileAccess.Write);
                    fs2.Write(big, 0, big.Length);
                    fs2.Close();
                    fs2.Dispose();
                    Image image = new Bitmap(Path.Combine(Application.StartupPath, "tmp.png"));
                    Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
                    // A 24-bit bitmap has no alpha channel, so clearing it with ImgBackColor first
                    // makes transparent PNG areas show that color.
                    Graphics g = Graphics.FromImage(bitmap);
                    g.Clear(ImgBackColor);
                    g.DrawImage(image, 0, 0);
                    pbPic.Image = bitmap;
                    g.Dispose();
                    image.Dispose();
                    // tmp.png can be deleted only after the image loaded from it has been
                    // disposed, because the Bitmap kept the file open until then.
                    File.Delete(Application.StartupPath + "\\tmp.png");
                }
            } catch {
                pbPic.Image = Properties.Resources.NoImage;
                tsmiExpImg.Enabled = false;
            }
        }

        /// <summary>
        /// Same extraction as the completed handler, but for the clicked row. It reads from ds by
        /// e.RowIndex, which matches the grid row because sorting is off. Any failure, such as a
        /// missing table or a bad index, shows the placeholder and disables export.
        /// </summary>
        private void dgvPngList_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {
                if (dgvPngList.RowCount > 0) {
                    FileStream fs = new FileStream(Application.StartupPath + "\\tmp.dat", FileMode.Create, FileAccess.Write);
                    msPng.WriteTo(fs);
                    fs.Close();
                    fs.Dispose();
                    byte[] big = new byte[Convert.ToInt32(ds.Tables["PngList"].Rows[e.RowIndex].ItemArray[2].ToString())];
                    FileStream fs1 = new FileStream(Application.StartupPath + "\\tmp.dat", FileMode.Open, FileAccess.Read);
                    fs1.Seek(Convert.ToInt32(ds.Tables["PngList"].Rows[e.RowIndex].ItemArray[1].ToString()), SeekOrigin.Begin);
                    fs1.Read(big, 0, big.Length);
                    fs1.Close();
                    fs1.Dispose();
                    FileStream fs2 = new FileStream(Application.StartupPath + "\\tmp.png", FileMode.Create, FileAccess.Write);
                    fs2.Write(big, 0, big.Length);
                    // tmp.dat is removed here once its bytes are copied. After the automatic first
                    // preview, it stays until the form closes.
                    File.Delete(Application.StartupPath + "\\tmp.dat");
                    fs2.Close();
                    fs2.Dispose();

                    Image image = new Bitmap(Path.Combine(Application.StartupPath, "tmp.png"));
                    Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
                    Graphics g = Graphics.FromImage(bitmap);
                    g.Clear(ImgBackColor);
                    g.DrawImage(image, 0, 0);
                    pbPic.Image = bitmap;
                    g.Dispose();
                    image.Dispose();
                    File.Delete(Application.StartupPath + "\\tmp.png");
                    // Export becomes available only after a row preview succeeds.
                    tsmiExpImg.Enabled = true;
                }
            } catch {
                pbPic.Image = Properties.Resources.NoImage;
                tsmiExpImg.Enabled = false;
            }
        }

        /// <summary>
        /// Picks the encoder from the typed extension, using JPEG for anything unrecognized. It
        /// saves the displayed 24-bit bitmap, so an exported PNG keeps the background fill rather
        /// than transparency.
        /// </summary>
        private void tsmiExpImg_Click(object sender, EventArgs e) {
            SaveFileDialog SaveFile1 = new SaveFileDialog();
            SaveFile1.Title = "导出图片";
            SaveFile1.Filter = "图片文件 (*.jpg;*.bmp;*.gif;*.png)|*.jpg;*.bmp;*.gif;*.png";
            SaveFile1.FilterIndex = 1;
            SaveFile1.FileName = "未命名.jpg";
            SaveFile1.DefaultExt = "jpg";
            SaveFile1.SupportMultiDottedExtensions = true;
            if (SaveFile1.ShowDialog() == DialogResult.OK) {
                switch (Path.GetExtension(SaveFile1.FileName).ToLower()) {
                    case ".jpg":
                        pbPic.Image.Save(SaveFile1.FileName, ImageFormat.Jpeg);
                        break;
                    case ".bmp":
                        pbPic.Image.Save(SaveFile1.FileName, ImageFormat.Bmp);
                        break;
                    case ".gif":
                        pbPic.Image.Save(SaveFile1.FileName, ImageFormat.Gif);
                        break;
                    case ".png":
                        pbPic.Image.Save(SaveFile1.FileName, ImageFormat.Png);
                        break;
                    default:
                        pbPic.Image.Save(SaveFile1.FileName, ImageFormat.Jpeg);
                        break;
                }
                SaveFile1.Dispose();
            }
        }

        /// <summary>
        /// Only the stored color changes. It takes effect the next time a PNG is rendered, not on
        /// the image already shown.
        /// </summary>
        private void tsmiBackColor_Click(object sender, EventArgs e) {
            ColorDialog colorDialog1 = new ColorDialog();
            colorDialog1.Color = this.ImgBackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK) {
                ImgBackColor = colorDialog1.Color;
                colorDialog1.Dispose();
            }
        }

        /// <summary>
        /// Indexes follow the order of the three combo items: 0 fits the image to the box, 1 shows
        /// it at actual size from the top-left corner, 2 centers it.
        /// </summary>
        private void tscbImageSize_SelectedIndexChanged(object sender, EventArgs e) {
            switch (tscbImageSize.SelectedIndex) {
                case 0:
                    pbPic.SizeMode = PictureBoxSizeMode.Zoom;
                    break;
                case 1:
                    pbPic.SizeMode = PictureBoxSizeMode.Normal;
                    break;
                case 2:
                    pbPic.SizeMode = PictureBoxSizeMode.CenterImage;
                    break;
            }
        }

        /// <summary>
        /// The selection handler uses this together with isDir, so a path counts as a file only if
        /// it exists as a file.
        /// </summary>
        private bool isFile(string path) {
            if (File.Exists(path))
                return true;
            return false;
        }

        private bool isDir(string path) {
            if (Directory.Exists(path))
                return true;
            return false;
        }

        /// <summary>
        /// The node's FullPath is a filesystem path because of the PathSeparator set at load. The
        /// shell opens it with the associated program, or in Explorer for a folder.
        /// </summary>
        private void tsmiOpen_Click(object sender, EventArgs e) {
            string FilePath = tvFloderPackage.SelectedNode.FullPath;
            Process.Start(FilePath);
        }

        /// <summary>
        /// Called whenever the shown list no longer belongs to the current selection: on a new
        /// folder, on an image preview, before a new scan and after a delete.
        /// </summary>
        private void RemovePngList() {
            // The list is emptied, so the next selected package is scanned again.
            tmpPath = null;
            if (this.dgvPngList.Rows.Count > 0) {
                for (int i = dgvPngList.Rows.Count - 1; i >= 0; i--)
                    this.dgvPngList.Rows.RemoveAt(i);
            }
        }

        /// <summary>
        /// The root node's FullPath equals txtPath.Text, so that comparison blocks deleting the
        /// browsed folder itself. Folders are deleted recursively, and files deleted singly, only
        /// after a Yes answer. Each delete then removes the tree node, resets the preview and
        /// clears the PNG list.
        /// </summary>
        private void tsmiDelete_Click(object sender, EventArgs e) {
            string FilePath = tvFloderPackage.SelectedNode.FullPath;
            if (FilePath == txtPath.Text) {
                MessageBox.Show("不能删除主浏览目录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } else {
                if (isDir(FilePath)) {
                    DirectoryInfo dirInfo = new DirectoryInfo(FilePath);
                    if (MessageBox.Show("是否要删除文件夹\"" + dirInfo.Name + "\"\n及该文件夹下所有子文件夹和文件？", "删除文件夹提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        Directory.Delete(FilePath, true);
                        File.Delete(Application.StartupPath + "\\tmp.png");    //删除掉预览模式下生成的临时文件
                        tvFloderPackage.SelectedNode.Remove();
                        pbPic.Image = Properties.Resources.NoImage;
                        this.RemovePngList();
                    }
                } else {
                    if (isFile(FilePath)) {
                        FileInfo fileInfo = new FileInfo(FilePath);
                        if (MessageBox.Show("是否要删除文件\"" + fileInfo.Name + "\"？", "删除文件提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                            File.Delete(FilePath);
                            File.Delete(Application.StartupPath + "\\tmp.png");    //删除掉预览模式下生成的临时文件
                            tvFloderPackage.SelectedNode.Remove();
                            pbPic.Image = Properties.Resources.NoImage;
                            this.RemovePngList();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// File.Delete does not throw when the file does not exist, so both temp files can be
        /// removed here whether or not a preview ever created them.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e) {
            File.Delete(Application.StartupPath + "\\tmp.png");    //删除掉预览模式下生成的临时文件
            File.Delete(Application.StartupPath + "\\tmp.dat");    //删除掉预览模式下生成的临时文件
            if (msPng != null)
                msPng.Dispose();
        }
    }
}
