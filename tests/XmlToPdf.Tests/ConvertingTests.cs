/*
 * Tests Form1's private text passes on WordprocessingML fragments by reflection. Fields of the
 * form ${...} that are split across runs must be joined into the run where they start. Text left
 * behind in later runs is emptied, while the run and its rPr stay in place. Text that no later run
 * closes must come back unchanged.
 */
using System.Reflection;
using Xunit;

// Mono's Windows Forms crashes when forms are made on two threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XmlToPdf.Tests
{
    public class ConvertingTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own Form1; the
        /// form is never shown, so its Load handler doesn't run here.
        /// </summary>
        private readonly Form1 form = new Form1();

        private string Call(string name, string input)
        {
            // Finds a private instance method by name and calls it with one string argument; a
            // wrong name makes GetMethod return null and Invoke then throws.
            return (string)typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { input });
        }

        // Form1_Load's passes: coding until no pass leaves another split field, then coding2 and coding3.
        private string Convert(string input)
        {
            FieldInfo reCoding = typeof(Form1).GetField("reCoding", BindingFlags.NonPublic | BindingFlags.Instance);
            // passCount starts at 1 and is raised before each pass, so the loop stops after at
            // most 99 passes even if reCoding keeps being set.
            int passCount = 1;
            do
            {
                ++passCount;
                // Clearing the flag first means it only reports whether this pass found another
                // split field.
                reCoding.SetValue(form, false);
                input = Call("coding", input);
            }
            while ((bool)reCoding.GetValue(form) && passCount < 100);
            return Call("coding3", Call("coding2", input));
        }

        [Fact]
        public void SplitFieldsAreJoinedIntoTheirFirstRuns()
        {
            // ${bbb.SecName} spans three runs, one with its own rPr, and ${ccc.Name} starts in the
            // same run that closes the first field.
            string xml = "<w:p><w:r><w:t xml:space=\"preserve\">Name: ${bbb.Se</w:t></w:r>"
                + "<w:r><w:rPr><w:lang w:eastAsia=\"zh-TW\"/></w:rPr><w:t>cNam</w:t></w:r>"
                + "<w:r><w:t>e} ${ccc.Na</w:t></w:r><w:r><w:t>me}!</w:t></w:r></w:p>";

            Assert.Equal("<w:p><w:r><w:t xml:space=\"preserve\">Name: ${bbb.SecName}</w:t></w:r>"
                + "<w:r><w:rPr><w:lang w:eastAsia=\"zh-TW\"/></w:rPr><w:t></w:t></w:r>"
                + "<w:r><w:t> ${ccc.Name}</w:t></w:r><w:r><w:t>!</w:t></w:r></w:p>", Convert(xml));
        }

        [Fact]
        public void Coding2AndCoding3StopAtTheFirstClosingBrace()
        {
            string rest = "</w:t></w:r><w:r><w:rPr><w:lang w:eastAsia=\"zh-TW\"/></w:rPr><w:t>d}</w:t></w:r>"
                + "<w:r><w:rPr><w:lang w:eastAsia=\"zh-TW\"/></w:rPr><w:t> tail</w:t></w:r></w:p>"
                + "<w:p><w:r><w:t>Next paragraph</w:t></w:r><w:r><w:t>${z.q}</w:t></w:r></w:p>";
            string joined = "</w:t></w:r><w:r><w:rPr><w:lang w:eastAsia=\"zh-TW\"/></w:rPr><w:t></w:t></w:r>"
                + "<w:r><w:rPr><w:lang w:eastAsia=\"zh-TW\"/></w:rPr><w:t> tail</w:t></w:r></w:p>"
                + "<w:p><w:r><w:t>Next paragraph</w:t></w:r><w:r><w:t>${z.q}</w:t></w:r></w:p>";

            // One or two whole fields come before the split one; the join must end at the first
            // "}" so " tail" and the next paragraph's ${z.q} stay where they were.
            Assert.Equal("<w:p><w:r><w:t>${a.x} and ${b.cd}" + joined, Convert("<w:p><w:r><w:t>${a.x} and ${b.c" + rest));
            Assert.Equal("<w:p><w:r><w:t>${a.x} ${b.y} and ${c.cd}" + joined, Convert("<w:p><w:r><w:t>${a.x} ${b.y} and ${c.c" + rest));
        }

        [Fact]
        public void FieldsThatNoLaterRunClosesAreKeptAsTheyAre()
        {
            string rest = "</w:t></w:r><w:r><w:t>100</w:t></w:r></w:p><w:p><w:r><w:t>End</w:t></w:r></w:p>";

            // Each start ends its run with a bare "$", and no later run holds a "}"; the leading
            // whole fields check that they don't change this result.
            foreach (string start in new[] { "Price US$ ", "${a.x} costs US$ ", "${a.x} ${b.y} costs US$ " })
            {
                string xml = "<w:p><w:r><w:t>" + start + rest;
                Assert.Equal(xml, Convert(xml));
            }
        }
    }
}
