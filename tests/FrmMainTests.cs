using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TheSims3FileView.Tests {
    public class FrmMainTests : IDisposable {
        private readonly frmMain form;

        public FrmMainTests() {
            form = new frmMain();
            form.Show();
        }

        public void Dispose() {
            form.Close();
            form.Dispose();
        }

        private T Field<T>(string name) {
            return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void StartShowsNoImage() {
            PictureBox pbPic = Field<PictureBox>("pbPic");
            Assert.True(form.Visible);
            Assert.NotNull(form.Icon);
            Assert.NotNull(pbPic.Image);
            Assert.Equal(Properties.Resources.NoImage.Size, pbPic.Image.Size);
        }
    }
}
