// Stand-in for Microsoft Office's Word and PowerPoint interop (Office is a host program that
// cannot run here): the members the program calls, plain. No document is opened or converted.
namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatPDF = 17 }
    public enum WdExportFormat { wdExportFormatPDF = 17 }

    public class Application
    {
        public Documents Documents { get; } = new Documents();
        public void Quit() { }
    }

    public class ApplicationClass : Application
    {
    }

    public class Documents
    {
        public Document Open(string FileName) { return new Document(); }
    }

    public class Document
    {
        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat) { }
        public void Close() { }
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpFixedFormatType { ppFixedFormatTypePDF = 2 }

    public class ApplicationClass
    {
        public Presentations Presentations { get; } = new Presentations();
        public void Quit() { }
    }

    public class Presentations
    {
        public Presentation Open(string FileName) { return new Presentation(); }
    }

    public class Presentation
    {
        public void ExportAsFixedFormat(string Path, PpFixedFormatType FixedFormatType) { }
        public void Close() { }
    }
}
