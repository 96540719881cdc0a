using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;

namespace XmlToPdf
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set true by coding when a joined field leaves another '$' behind. Form1_Load sets it
        /// back to false before each pass.
        /// </summary>
        private bool reCoding = false;

        public Form1()
        {
            InitializeComponent();

        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {

        }

        private void Form1_Load(object sender, EventArgs e)
        {
            reCoding = false;

            // The form does all its work at load time: pick files, convert each one, then exit.
            // Cancelling the dialog goes straight to exit.
            openFileDialog1.Multiselect = true;
            openFileDialog1.Filter = "xml檔案|*.xml";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                {
                    string FileName = openFileDialog1.FileNames[i];

                    StreamReader sr = new StreamReader(FileName);

                    string inputstr = sr.ReadToEnd();
                    sr.Close();

                    // passCount starts at 1 and is incremented before each pass, so coding runs at
                    // most 99 times per file.
                    int passCount = 1;
                    do
                    {
                        ++passCount;
                        reCoding = false;
                        inputstr = coding(inputstr);

                    }
                    while (reCoding == true && passCount < 100);


                    // coding must run first. coding2 and coding3 look only at segments that
                    // already hold two or three '$', which is what the earlier joins leave behind.
                    inputstr = coding2(inputstr);
                    inputstr = coding3(inputstr);

                     if (inputstr.IndexOf("${tbls.") != -1)
                       {
                           //找出 ${tbls.FC0101} 或 ${tbls.FC0132_A2_ContComp}在第幾個 w:tr 裡面
                           string beforeFirst = inputstr.Substring(0, inputstr.IndexOf("${tbls."));
                           // The loop opens at the "<w:tr " or "<w:tr>" that starts the row holding
                           // the first ${tbls. field.
                           int wtrStart = Math.Max(beforeFirst.LastIndexOf("<w:tr "), beforeFirst.LastIndexOf("<w:tr>"));

                           string beforeLast = inputstr.Substring(0, inputstr.LastIndexOf("${tbls."));
                           string fromLast = inputstr.Substring(inputstr.LastIndexOf("${tbls."));

                           // fromLast starts at offset beforeLast.Length, so this is the index of the '>' that
                           // ends the first </w:tr> after the last ${tbls. field. Example:
                           // beforeLast.Length 100, IndexOf 20 gives 99+20+7 = 126, and the tag spans
                           // 120..126.
                           int wtrEnd = beforeLast.Length - 1 + fromLast.IndexOf("</w:tr>") + "</w:tr>".Length;

                           // Every row from the first ${tbls. row to the last one is wrapped in a
                           // single <#list>, so the rows between them repeat as well.
                           inputstr =
                               inputstr.Substring(0, wtrStart) +
                               "<#list tbl as tbls>" +
                               inputstr.Substring(wtrStart, wtrEnd - wtrStart + 1) +
                               "</#list>" +
                               inputstr.Substring(wtrEnd + 1);


                       }


                    //把 XML 裡的 pkg:binaryData 變成多個 pkg:xmlData
                    if (inputstr.IndexOf("<pkg:binaryData>") != -1)
                    {
                        // ImageBox reads the file name and XML from Global and leaves its result
                        // in Global.XmlStr.
                        Global.FileName = FileName;
                        Global.XmlStr = inputstr;
                        ImageBox box = new ImageBox();
                        box.ShowDialog();
                        inputstr = Global.XmlStr;

                    }




                    // The result goes beside the source as name.xml.ftl. An existing file is
                    // overwritten because append is false.
                    using (StreamWriter swW = new StreamWriter(FileName + ".ftl", false))
                    {

                        swW.Write(inputstr);
                        swW.Close();
                    }
                }
            }
            Application.Exit();

        }


        /*
         * 若遇到 PK-123456</w:t></w:r><w:r><w:rPr><w:rFonts w:hint="eastAsia"/><w:lang w:eastAsia="zh-TW"/></w:rPr><w:t>5678 的 w:t 標籤需要合併
         * 但整個 XML 檔案中，仍有 PK-00000</w:t></w:r><w:r><w:rPr><w:rFonts w:hint="eastAsia"/><w:lang w:eastAsia="zh-TW"/></w:rPr><w:t 或 PK-55555</w:t></w:r></w:p>
         * 這種不需要合併的字串
         * 
         * 故判斷條件為 filter1 = "w:t>" , "</w:t>" 之間的 PK-123456</w:t>中, 是否有 $ 字元
         *      若有, 則此段須合併 w:t 的 ${bbb.sss} 內容.
         *      若無, 不須合併
         * 
         */
        private string coding(string input)
        {

            // Each segment ends just before a </w:t>. Its run text is whatever follows the
            // segment's last '>'.
            string[] Range = Regex.Split(input, "</w:t>");


            string output = "";

            for (int i = 0; i < Range.Length; i++)
            {

                string s1 = Range[i];

                // && binds tighter than ||. Segments with no '$', or with both '$' and '}', pass
                // through unchanged.
                if (s1.IndexOf("$") == -1 || s1.IndexOf("$") != -1 && s1.IndexOf("}") != -1)
                {
                    output = output + s1;
                    if (i != Range.Length - 1) output = output + "</w:t>";

                }
                else
                {

                    string s2 = "";
                    string wrt = "";
                    int start = i;

                    for (int j = i + 1; j < Range.Length; j++)
                    {

                        string sx = Range[j];
                        // sx1 is this run's text and sx is its markup. The text is pulled forward
                        // into s1, and the emptied markup is re-emitted after it.
                        string sx1 = sx.Substring(sx.LastIndexOf(">") + 1);
                        sx = sx.Substring(0, sx.LastIndexOf(">") + 1);

                        if (sx1.IndexOf("}") != -1)
                        {
                            // A further '$' after the closing '}' may start another split field,
                            // so Form1_Load runs another pass.
                            if (sx1.IndexOf("$") != -1) reCoding = true;

                            int braceIndex = sx1.IndexOf("}");
                            s2 = s2 + sx1.Substring(0, braceIndex + 1);
                            wrt = wrt + sx + sx1.Substring(braceIndex + 1) + "</w:t>";

                            // The segments up to j have been consumed, so the outer loop resumes
                            // after them.
                            i = j;
                            break;

                        }
                        s2 = s2 + sx1;
                        wrt = wrt + sx + "</w:t>";

                    }

                    // No later run closes the field, so the segment is kept as it is.
                    if (i == start)
                    {
                        output = output + s1;
                        if (i != Range.Length - 1) output = output + "</w:t>";
                        continue;
                    }

                    // The joined field ends the first run, and the runs whose text was taken
                    // follow with their markup intact.
                    output = output + s1 + s2 + "</w:t>" + wrt;


                }

            }

            return output;
        }


        /*
        * 「<w:t>」記錄在</w:t>前面，所以必須先 coding 1234</w:t>
        * <w:t xml:space="preserve">${bbb.Se</w:t>
        * </w:t></w:r><w:r><w:rPr><w:rFonts w:hint="eastAsia"/><w:lang w:eastAsia="zh-TW"/></w:rPr><w:t>cNam</w:t>
        * </w:t></w:r><w:r><w:rPr><w:rFonts w:hint="eastAsia"/><w:lang w:eastAsia="zh-TW"/></w:rPr><w:t xml:space="preserve">e}</w:t>
        * 1234</w:t>
        * <w:t xml:space="preserve">${bbb.Se</w:t>
        * </w:t></w:r><w:r><w:rPr><w:rFonts w:hint="eastAsia"/><w:lang w:eastAsia="zh-TW"/></w:rPr><w:t>cNam</w:t>
        * 4567</w:t>
        * <w:t xml:space="preserve">${bbb.Se</w:t>
        * </w:t></w:r><w:r><w:rPr><w:rFonts w:hint="eastAsia"/><w:lang w:eastAsia="zh-TW"/></w:rPr><w:t>cNam</w:t>
        * </w:t></w:r>
        * 4567</w:t>
        * 
        * <w:t xml:space="preserve">${tbls.FC0131_D1.ErrorOrWarningValue}：附件二</w:t></w:r></w:p>
        * 
        */
        private string coding2(string input)
        {

            string[] Range = Regex.Split(input, "</w:t>");


            string output = "";

            for (int i = 0; i < Range.Length; i++)
            {

                string s1 = Range[i];

                //因樣板中有 $ 符號且前面沒有$字元，故樣板中的 $ 符號為3
                if (s1.Split('$').Length != 3 || s1.Split('$').Length == 3 && s1.Split('{').Length == 3 && s1.Split('}').Length == 3)
                {

                    output = output + s1;
                    if (i != Range.Length - 1) output = output + "</w:t>";



                }
                else
                {

                    string s2 = "";
                    string wrt = "";
                    int start = i;

                    for (int j = i + 1; j < Range.Length; j++)
                    {

                        string sx = Range[j];
                        string sx1 = sx.Substring(sx.LastIndexOf(">") + 1);
                        sx = sx.Substring(0, sx.LastIndexOf(">") + 1);


                        s2 = s2 + sx1;
                        wrt = wrt + sx + "</w:t>";

                        // The first following segment that holds a '}' stops the join.
                        if (sx1.IndexOf("}") != -1)
                        {
                            i = j;
                            break;

                        }


                    }

                    // No later run closes the field, so the segment is kept as it is.
                    if (i == start)
                    {
                        output = output + s1;
                        if (i != Range.Length - 1) output = output + "</w:t>";
                        continue;
                    }

                    output = output + s1 + s2 + "</w:t>" + wrt;


                }

            }

            return output;
        }






        /*
        * <w:t xml:space="preserve">${bbb.Se</w:t>
        * </w:t></w:r><w:r><w:rPr><w:rFonts w:hint="eastAsia"/><w:lang w:eastAsia="zh-TW"/></w:rPr><w:t>cNam</w:t>
        * </w:t></w:r><w:r><w:rPr><w:rFonts w:hint="eastAsia"/><w:lang w:eastAsia="zh-TW"/></w:rPr><w:t xml:space="preserve">e}</w:t>
        * <w:t xml:space="preserve">${bbb.Se</w:t>
        * </w:t></w:r><w:r><w:rPr><w:rFonts w:hint="eastAsia"/><w:lang w:eastAsia="zh-TW"/></w:rPr><w:t>cNam</w:t>
        * </w:t></w:r>
        * 
        * 若有如下之ftl樣板程式，會造成判斷錯誤
        * <w:t>${tbls.OCFinding}</w:t>
         * </w:p>
         * 
       */
        private string coding3(string input)
        {

            string[] Range = Regex.Split(input, "</w:t>");


            string output = "";

            for (int i = 0; i < Range.Length; i++)
            {

                string s1 = Range[i];

                // Same rule as coding2, but for segments that hold three '$'.
                if (s1.Split('$').Length != 4 || s1.Split('$').Length == 4 && s1.Split('{').Length == 4 && s1.Split('}').Length == 4)
                {

                    output = output + s1;
                    if (i != Range.Length - 1) output = output + "</w:t>";



                }
                else
                {

                    string s2 = "";
                    string wrt = "";
                    int start = i;

                    for (int j = i + 1; j < Range.Length; j++)
                    {

                        string sx = Range[j];
                        string sx1 = sx.Substring(sx.LastIndexOf(">") + 1);
                        sx = sx.Substring(0, sx.LastIndexOf(">") + 1);


                        s2 = s2 + sx1;
                        wrt = wrt + sx + "</w:t>";

                        // As in coding2, the first following segment that holds a '}' stops the join.
                        if (sx1.IndexOf("}") != -1)
                        {
                            i = j;
                            break;

                        }


                    }

                    // No later run closes the field, so the segment is kept as it is.
                    if (i == start)
                    {
                        output = output + s1;
                        if (i != Range.Length - 1) output = output + "</w:t>";
                        continue;
                    }

                    output = output + s1 + s2 + "</w:t>" + wrt;


                }

            }

            return output;
        }




    }
}
