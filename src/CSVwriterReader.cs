/*
 * Reads and writes comma-separated rows, where a CsvRow is a list of field strings that also keeps
 * the raw text of its line. CsvFileWriter.WriteRow joins and quotes the fields, writes one line
 * and flushes. CsvFileReader.ReadRow splits one line back into fields, undoing that quoting, and
 * refills a row the caller can reuse from line to line.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Monitor_AP_PV_Inverter
{
    public class CsvRow : List<string>
    {
        public string LineText { get; set; }

        public CsvRow(): base()
        {

        }
    }


    public class CsvFileWriter : StreamWriter
    {
        /// <summary>
        /// Only the filename constructor sets this to the opening time; the stream constructor
        /// leaves it at DateTime's default.
        /// </summary>
        public DateTime FileRecordDate;

        public CsvFileWriter(Stream stream)
            : base(stream)
        {
        }

        public CsvFileWriter(string filename, bool append)
            : base(filename, append)
        {
            FileRecordDate = DateTime.Now;
        }

        public void WriteRow(CsvRow row)
        {
            var builder = new StringBuilder();
            var first = true;
            foreach (var value in row)
            {
                if (!first)
                {
                    builder.Append(',');
                }
                // A field holding a quote or a comma is wrapped in quotes with its inner quotes
                // doubled, so a"b is written as "a""b"; any other field is written as it is.
                if (value.IndexOfAny(new[] { '"', ',' }) != -1)
                {
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                }
                else
                {
                    builder.Append(value);
                }
                first = false;
            }
            row.LineText = builder.ToString();

            this.WriteLine(row.LineText);
            this.Flush();
        }
    }

    public class CsvFileReader : StreamReader
    {
        public CsvFileReader(Stream stream)
            : base(stream)
        {
        }

        public CsvFileReader(string filename)
            : base(filename)
        {
        }


        public bool ReadRow(CsvRow row)
        {
            row.LineText = this.ReadLine();
            // An empty line also returns false, so reading stops there just as it does at end of
            // file.
            if (String.IsNullOrEmpty(row.LineText))
                return false; // end-of-file

            int pos = 0;
            int rows = 0;

            while (pos < row.LineText.Length)
            {
                string value;

                // Special handling for quoted field
                if (row.LineText[pos] == '"')
                {
                    // Skip initial quote
                    pos++;

                    // Parse quoted value
                    int start = pos;
                    // For the line a,"b""c",d the scan starts after the opening quote and passes
                    // over the doubled quote. It stops on the closing quote, giving b""c, which
                    // the Replace below turns into b"c; the fields are a, b"c and d.
                    while (pos < row.LineText.Length)
                    {
                        // Test for quote character
                        if (row.LineText[pos] == '"')
                        {
                            // Found one
                            pos++;

                            // If two quotes together, keep one
                            // Otherwise, indicates end of value
                            if (pos >= row.LineText.Length || row.LineText[pos] != '"')
                            {
                                // Steps back onto the closing quote so the Substring below leaves
                                // it out; the comma-eating loop further down then skips past it.
                                pos--;
                                break;
                            }
                        }
                        pos++;
                    }
                    value = row.LineText.Substring(start, pos - start);
                    value = value.Replace("\"\"", "\"");
                }
                else
                {
                    // Parse unquoted value
                    int start = pos;
                    while (pos < row.LineText.Length && row.LineText[pos] != ',')
                        pos++;
                    value = row.LineText.Substring(start, pos - start);
                }

                // Add field to list
                if (rows < row.Count)
                    row[rows] = value;
                else
                    row.Add(value);
                // Existing entries are overwritten in place, and any beyond rows are removed after
                // the loop, so a reused row never keeps fields from a longer earlier line.
                rows++;

                // Eat up to and including next comma
                while (pos < row.LineText.Length && row.LineText[pos] != ',')
                    pos++;
                if (pos < row.LineText.Length)
                    pos++;
            }
            // Delete any unused items
            while (row.Count > rows)
                row.RemoveAt(rows);

            // Return true if any columns read
            return (row.Count > 0);
        }
    }
}
