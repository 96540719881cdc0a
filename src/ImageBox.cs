using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;

namespace XmlToPdf
{
    public partial class ImageBox : Form
    {
        /// <summary>
        /// Global.XmlStr split at each </pkg:binaryData>: every segment but the last ends with one part's data.
        /// </summary>
        private string[] Range;

        /// <summary>
        /// The field typed for each segment's picture. An empty one leaves that data as it is.
        /// </summary>
        private string[] Fields;

        public ImageBox()
        {
            InitializeComponent();

        }

        private void ImageBox_Load(object sender, EventArgs e)
        {
            this.Text = Global.FileName;

            Range = Regex.Split(Global.XmlStr, "</pkg:binaryData>");
            Fields = new string[Range.Length];

            for (int i = 0; i < Range.Length - 1; i++)
            {
                Fields[i] = "";

                // The part's pkg:name is the last one before its <pkg:binaryData>.
                string s1 = Range[i].Substring(0, Range[i].LastIndexOf("<pkg:binaryData>"));
                s1 = s1.Substring(s1.LastIndexOf("pkg:name=\"") + "pkg:name=\"".Length);
                listBox1.Items.Add(s1.Substring(0, s1.IndexOf("\"")));
            }

            listBox1.SelectedIndex = 0;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = listBox1.SelectedIndex;
            textBox1.Text = Fields[i];

            // Word breaks the base64 into lines, which Convert.FromBase64String passes over.
            string data = Range[i].Substring(Range[i].LastIndexOf("<pkg:binaryData>") + "<pkg:binaryData>".Length);
            try
            {
                pictureBox1.Image = Image.FromStream(new MemoryStream(Convert.FromBase64String(data)));
            }
            catch (Exception)
            {
                // Data that is no picture that can be drawn stays listed, with no picture.
                pictureBox1.Image = null;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            Fields[listBox1.SelectedIndex] = textBox1.Text;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string output = "";

            for (int i = 0; i < Range.Length; i++)
            {
                string s1 = Range[i];

                if (i != Range.Length - 1 && Fields[i] != "")
                    s1 = s1.Substring(0, s1.LastIndexOf("<pkg:binaryData>") + "<pkg:binaryData>".Length) + "${" + Fields[i] + "}";

                output = output + s1;
                if (i != Range.Length - 1) output = output + "</pkg:binaryData>";
            }

            Global.XmlStr = output;
            this.Close();
        }
    }
}
