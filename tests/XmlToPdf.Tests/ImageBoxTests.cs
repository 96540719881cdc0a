/*
 * Drives ImageBox end to end: builds a flat package with two stored PNG parts and shows the form
 * modally. From its Shown event the test picks the second picture, types a field name and presses
 * OK. It then checks the list, the title, the preview and the rewritten Global.XmlStr.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace XmlToPdf.Tests
{
    public class ImageBoxTests
    {
        /// <summary>
        /// One coloured pixel in a 2x2 bitmap makes the two parts' base64 differ.
        /// </summary>
        private static string Png(Color color)
        {
            using (Bitmap bitmap = new Bitmap(2, 2))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.SetPixel(0, 0, color);
                bitmap.Save(stream, ImageFormat.Png);
                string data = Convert.ToBase64String(stream.ToArray());
                // Word breaks the base64 into lines.
                return data.Substring(0, 20) + "\r\n" + data.Substring(20);
            }
        }

        private static T Control<T>(ImageBox box, string name)
        {
            // Reads a private designer control field of the form by name.
            return (T)typeof(ImageBox).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        [Fact]
        public void FieldTypedForAPictureReplacesItsData()
        {
            string red = Png(Color.Red), blue = Png(Color.Blue);
            string part = "<pkg:part pkg:name=\"/word/media/{0}\" pkg:contentType=\"image/png\" pkg:compression=\"store\"><pkg:binaryData>{1}</pkg:binaryData></pkg:part>";
            string xml = "<pkg:package>" + string.Format(part, "image1.png", red) + string.Format(part, "image2.png", blue) + "</pkg:package>";

            // Global is found by full name in Form1's assembly; its fields are static, hence the
            // null target.
            Type global = typeof(Form1).Assembly.GetType("XmlToPdf.Global");
            global.GetField("FileName").SetValue(null, "doc.xml");
            global.GetField("XmlStr").SetValue(null, xml);

            ImageBox box = new ImageBox();
            PictureBox picture = null;
            string listed = null;
            // Handlers need a running message loop, so the test acts from Shown inside ShowDialog;
            // PerformClick rewrites XmlStr and closes the form, which lets ShowDialog return.
            box.Shown += (sender, e) =>
            {
                listed = string.Join(" ", Control<ListBox>(box, "listBox1").Items.Cast<string>());
                Control<ListBox>(box, "listBox1").SelectedIndex = 1;
                Control<TextBox>(box, "textBox1").Text = "imgs.logo";
                picture = Control<PictureBox>(box, "pictureBox1");
                Control<Button>(box, "button1").PerformClick();
            };
            box.ShowDialog();

            Assert.Equal("/word/media/image1.png /word/media/image2.png", listed);
            Assert.Equal("doc.xml", box.Text);
            // A non-null image shows that the line-broken base64 of the selected part was decoded.
            Assert.NotNull(picture.Image);
            // Only image2's data becomes ${imgs.logo}; image1 keeps its base64 because its field
            // stayed empty.
            Assert.Equal("<pkg:package>" + string.Format(part, "image1.png", red) + string.Format(part, "image2.png", "${imgs.logo}") + "</pkg:package>",
                global.GetField("XmlStr").GetValue(null));
        }
    }
}
