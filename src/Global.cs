/*
 * Form1_Load stores the file path and XML here before opening ImageBox, then reads XmlStr back.
 */
namespace XmlToPdf
{
    class Global
    {
        public static string FileName = "";
        public static string XmlStr = "";
    }
}
