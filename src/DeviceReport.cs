using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows;
using System.IO;
using File = System.IO.File;

namespace SNMPDiagWPF
{
    /// <summary>
    /// Shared table builders for reports. Cells default to font size 10 and headers to 15, and each
    /// spans one column unless a span is given.
    /// </summary>
    public class DeviceReport
    {
        private string _fileName = "default";
        public RichTextBox ReportRichTextBox = new RichTextBox();
        public FlowDocument flowDocument = new FlowDocument();

        /// <summary>
        /// Create row header
        /// </summary>
        /// <param name="description"> Column header string</param>
        /// <param name="size"> Font size</param>
        /// <param name="columnSpan"> One cell column span will be used</param>
        public TableRow CreateHeaderRow(string description, double size, int columnSpan)
        {
            TableRow row = new TableRow();

            TableCell cell = CreateCell(description, size);
            cell.ColumnSpan = columnSpan;
            row.Cells.Add(cell);

            return row;
        }

        /// <param name="description"> Column header string</param>
        public TableRow CreateHeaderRow(string description)
        {
            // A span of 2 makes the header cover the two cells that each CreateRow adds.
            return CreateHeaderRow(description, 15, 2);
        }

        /// <param name="description"> Column header string</param>
        /// <param name="property"> Column header description string</param>
        public TableRow CreateRow(string description, string property, double size)
        {
            TableRow row = new TableRow();

            TableCell cell = CreateCell(description, size);
            row.Cells.Add(cell);
            cell = CreateCell(property, size);
            row.Cells.Add(cell);
            return row;
        }

        public TableRow CreateRow(string description, string property)
        {
            return CreateRow(description, property, 10);
        }

        /// <param name="paragraph"> Paragraph type object</param>
        public TableCell CreateCell(Paragraph paragraph, int columnSpan)
        {
            return new TableCell(paragraph)
            {
                ColumnSpan = columnSpan
            };
        }

        /// <param name="paragraph"> Paragraph type object</param>
        public TableCell CreateCell(Paragraph paragraph)
        {
            return CreateCell(paragraph, 1);
        }

        /// <param name="property"> Cell property string</param>
        /// <param name="size"> Cell string size</param>
        public TableCell CreateCell(string property, double size, int columnSpan)
        {
            return CreateCell(CreateParagraph(property, size), columnSpan);
        }

        /// <param name="property"> Cell property string</param>
        /// <param name="size"> Cell string size</param>
        public TableCell CreateCell(string property, double size)
        {
            return CreateCell(property, size, 1);
        }

        /// <param name="property"> Cell property string</param>
        public TableCell CreateCell(string property)
        {
            return CreateCell(property, 10);
        }

        /// <param name="row"> Existed table row</param>
        /// <param name="cell"> Prepared cell to put inside</param>
        public void CreateCellInRow(TableRow row, TableCell cell)
        {
            row.Cells.Add(cell);
        }

        /// <param name="row"> Existed table row</param>
        /// <param name="paragraph"> Prepared paragraph to create a cell with to put inside</param>
        public void CreateCellInRow(TableRow row, Paragraph paragraph)
        {
            CreateCellInRow(row, CreateCell(paragraph));
        }

        /// <param name="row"> Existed table row</param>
        /// <param name="property"> Cell property string </param>
        /// <param name="size"> Cell string size</param>
        public void CreateCellInRow(TableRow row, string property, double size, int columnSpan)
        {
            CreateCellInRow(row, CreateCell(property, size, columnSpan));
        }

        /// <param name="row"> Existed table row</param>
        /// <param name="property"> Cell property string </param>
        /// <param name="size"> Cell string size</param>
        public void CreateCellInRow(TableRow row, string property, double size)
        {
            CreateCellInRow(row, property, size, 1);
        }

        /// <param name="row"> Existed table row</param>
        /// <param name="property"> Cell property string </param>
        public void CreateCellInRow(TableRow row, string property)
        {
            CreateCellInRow(row, property, 10, 1);
        }

        /// <param name="property"> Cell property string </param>
        /// <param name="size"> Cell string size</param>
        public Paragraph CreateParagraph(string property, double size)
        {
            return new Paragraph(new Run(property))
            {
                FontSize = size
            };
        }

        /// <summary>
        /// Subclasses override this to fill the report. The base version adds nothing.
        /// </summary>
        public virtual void Create()
        {
        }
        
        public virtual void CreateExcel(string path)
        {
        }

        public virtual void CreateCsv(string path)
        {
        }

        public void SaveRtf(string FileName)
        {
            try
            {
                _fileName = FileName;

                // Only the document held by ReportRichTextBox is saved, so report content must be
                // placed there before this call.
                TextRange textRange = new TextRange(ReportRichTextBox.Document.ContentStart, ReportRichTextBox.Document.ContentEnd);

                // File.Create replaces any existing file at this path.
                using (FileStream fs = File.Create(FileName))
                {
                    textRange.Save(fs, DataFormats.Rtf);
                }

                // Fixing document margin
                string[] lines = File.ReadAllLines(FileName);
                // The saved RTF gives each table row a left offset of 0. Rewriting every "trleft0"
                // to "trleft-1300" moves the rows left so tables use more of the page width. This
                // happens only after the stream is closed, because the file is read back from
                // disk.
                for (int i = 0; i < lines.Length; ++i)
                    lines[i] = lines[i].Replace("trleft0", "trleft-1300");
                File.WriteAllLines(FileName, lines);
            }
            catch (Exception ex)
            {
                // Yes retries with the path stored in _fileName before the failure. Each new
                // failure asks again, so saving repeats for as long as the user answers Yes. No
                // leaves the file in whatever state it had reached when the exception occurred.
                if (MessageBox.Show(ex.Message + "  " + Properties.Localization.Repeat + "?", Properties.Localization.SaveReportFileFailed, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    SaveRtf(_fileName);
            }
        }
        /// <summary>
        /// Shows true as "+" and false as "-" in reports. Subclasses may override the symbols.
        /// </summary>
        public virtual string GetBooleanSymbol(bool value)
        {
            return value ? "+" : "-";
        }
    }
}
