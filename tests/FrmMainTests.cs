/*
 * xUnit tests that drive frmMain through reflection on its private controls, fields and event
 * handlers. Each test instance gets its own temporary folder and a shown form, and both are
 * removed in Dispose. Helpers make PNG bytes in memory and write package files as a zeroed 96-byte
 * header followed by raw parts. Tests then fill the folder tree, or select nodes and pump messages
 * until the tree is enabled again, or run the background scan's handlers directly on the test
 * thread.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TheSims3FileView.Tests {
    public class FrmMainTests : IDisposable {
        /// <summary>
        /// The members under test are private instance members, so every reflection lookup needs
        /// these flags.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly frmMain form;
        /// <summary>
        /// A GUID in the name keeps each test's folder apart, since xUnit builds a new instance for
        /// every test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "FrmMainTests" + Guid.NewGuid().ToString("N"));

        public FrmMainTests() {
            Directory.CreateDirectory(dir);
            form = new frmMain();
            form.Show();
        }

        public void Dispose() {
            form.Close();
            form.Dispose();
            Directory.Delete(dir, true);
        }

        private T Field<T>(string name) {
            // GetField returns null for an unknown name, so a misspelled name fails here with a
            // NullReferenceException.
            return (T)typeof(frmMain).GetField(name, Private).GetValue(form);
        }

        private void Call(string name, params object[] args) {
            // Exceptions thrown by the handler reach the test wrapped in a
            // TargetInvocationException.
            typeof(frmMain).GetMethod(name, Private).Invoke(form, args);
        }

        private static byte[] Png(int width, int height, Color color) {
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            using (MemoryStream ms = new MemoryStream()) {
                // The Graphics is released in its own block before the bitmap is encoded.
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        // A game file: a 96-byte header, then each part as it is.
        private string Package(string name, params byte[][] parts) {
            string path = Path.Combine(dir, name);
            using (FileStream fs = new FileStream(path, FileMode.Create)) {
                // The header is all zeros, so any PNG the scan finds must come from the parts.
                fs.Write(new byte[96], 0, 96);
                foreach (byte[] part in parts)
                    fs.Write(part, 0, part.Length);
            }
            return path;
        }

        // What Browse does once its dialog returns the folder.
        private TreeNode BuildTree() {
            Field<TextBox>("txtPath").Text = dir;
            TreeNode root = new TreeNode(dir);
            Call("GetFileInfo", dir, root);
            Field<TreeView>("tvFloderPackage").Nodes.Add(root);
            return root;
        }

        private void Select(TreeNode node) {
            TreeView tree = Field<TreeView>("tvFloderPackage");
            tree.SelectedNode = node;
            DateTime end = DateTime.Now.AddSeconds(20);
            // If the tree is never disabled, the loop exits at once; otherwise it gives up after
            // 20 seconds.
            while (!tree.Enabled && DateTime.Now < end)
                Application.DoEvents();
        }

        // Scans a game file in the worker's own handlers and returns the rows found.
        private DataTable Scan(string path) {
            // FileName is set by hand because the scan is started without a tree selection.
            typeof(frmMain).GetField("FileName", Private).SetValue(form, path);
            Call("bkwPngList_DoWork", null, new DoWorkEventArgs(null));
            // The completion args carry no error and no cancellation, so the handler runs its
            // success path right after DoWork.
            Call("bkwPngList_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, null, false));
            // A scan that built no PngList table returns null; ScanRules relies on this.
            return Field<DataSet>("ds").Tables["PngList"];
        }

        [Fact]
        public void StartShowsNoImage() {
            PictureBox pbPic = Field<PictureBox>("pbPic");
            Assert.True(form.Visible);
            Assert.NotNull(form.Icon);
            Assert.Equal(Properties.Resources.NoImage.Size, pbPic.Image.Size);
        }

        [Fact]
        public void TreeListsSubfoldersAndSupportedFiles() {
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllBytes(Path.Combine(dir, "sub", "a.PNG"), Png(2, 2, Color.Red));
            File.WriteAllText(Path.Combine(dir, "b.txt"), "b");
            Package("c.Package");
            TreeNode root = BuildTree();
            // b.txt is left out, so only the subfolder and the package appear, with the folder
            // first; the upper-case a.PNG still counts.
            Assert.Equal(2, root.Nodes.Count);
            Assert.Equal("sub", root.Nodes[0].Text);
            Assert.Equal("a.PNG", root.Nodes[0].Nodes[0].Text);
            Assert.Equal("c.Package", root.Nodes[1].Text);
        }

        [Fact]
        public void SelectingPictureShowsIt() {
            File.WriteAllBytes(Path.Combine(dir, "a.png"), Png(40, 30, Color.Red));
            Select(BuildTree().Nodes[0]);
            Assert.Equal(new Size(40, 30), Field<PictureBox>("pbPic").Image.Size);
        }

        [Fact]
        public void SelectingPackageListsItsPngs() {
            // BackgroundWorker posts its completion to the synchronization context current when it
            // starts, so DoEvents in Select can run it on this thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllBytes(Path.Combine(dir, "sub", "b.png"), Png(2, 2, Color.Red));
            // Two PNGs separated by 32 zero bytes give two rows, and the first one (50x20) is
            // shown.
            Package("a.package", Png(50, 20, Color.Lime), new byte[32], Png(20, 60, Color.Blue));
            TreeNode root = BuildTree();
            Select(root.Nodes[1]);
            Assert.Equal(2, Field<DataGridView>("dgvPngList").RowCount);
            Assert.Equal(new Size(50, 20), Field<PictureBox>("pbPic").Image.Size);
            // Export stays disabled until a row is clicked.
            Assert.False(Field<ToolStripMenuItem>("tsmiExpImg").Enabled);

            // A picture in between empties the list, so the package is scanned again.
            Select(root.Nodes[0].Nodes[0]);
            Select(root.Nodes[1]);
            Assert.Equal(2, Field<DataGridView>("dgvPngList").RowCount);
        }

        [Fact]
        public void ClickingRowShowsItsImage() {
            Scan(Package("a.package", Png(50, 20, Color.Lime), new byte[32], Png(20, 60, Color.Blue)));
            // Row index 1 is the second PNG, so the 20x60 image is shown.
            Call("dgvPngList_CellClick", null, new DataGridViewCellEventArgs(0, 1));
            Assert.Equal(new Size(20, 60), Field<PictureBox>("pbPic").Image.Size);
            Assert.True(Field<ToolStripMenuItem>("tsmiExpImg").Enabled);
        }

        [Fact]
        public void SizeMenuSetsSizeMode() {
            ToolStripComboBox tscbImageSize = Field<ToolStripComboBox>("tscbImageSize");
            // Combo index 0 maps to Zoom, 1 to Normal, 2 to CenterImage.
            PictureBoxSizeMode[] modes = { PictureBoxSizeMode.Zoom, PictureBoxSizeMode.Normal, PictureBoxSizeMode.CenterImage };
            for (int i = modes.Length - 1; i >= 0; i--) {
                tscbImageSize.SelectedIndex = i;
                Assert.Equal(modes[i], Field<PictureBox>("pbPic").SizeMode);
            }
        }

        [Fact]
        public void ScanRules() {
            byte[] png = Png(8, 8, Color.Red);
            string locked = Package("locked.package", png);
            // FileShare.None makes the scan's open fail, so no table is built and the picture
            // stays NoImage.
            using (new FileStream(locked, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.Null(Scan(locked));
            Assert.Equal(Properties.Resources.NoImage.Size, Field<PictureBox>("pbPic").Image.Size);

            // Dropping the last 8 bytes removes the IEND chunk type and its CRC, so only the whole
            // PNG is counted. Column 2 holds its byte length as a string.
            byte[] noTail = new byte[png.Length - 8];
            Array.Copy(png, noTail, noTail.Length);
            DataTable rows = Scan(Package("a.package", png, noTail));
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(png.Length.ToString(), rows.Rows[0][2]);
            // 64 zero bytes contain no PNG, so the table is empty.
            Assert.Equal(0, Scan(Package("b.package", new byte[64])).Rows.Count);

            // The transparent 8x8 image is drawn over ImgBackColor, so its centre pixel reads back
            // as red.
            typeof(frmMain).GetField("ImgBackColor", Private).SetValue(form, Color.Red);
            Scan(Package("c.package", Png(8, 8, Color.Transparent)));
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Field<PictureBox>("pbPic").Image).GetPixel(4, 4).ToArgb());
        }
    }
}
