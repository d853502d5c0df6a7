using System.Collections.Generic;
using System.IO;
using System.Text;
using workStation2.CommonField;
using workStation2.Language;

namespace workStation2.CommonMethod
{
    /// <summary>
    /// 读取语言文件（Config/Language.csv）。First row `key,Chinese,English,...`, then one row a text
    /// key; a field holding a comma, a quote or a line break is quoted CSV-style ("" for a quote).
    /// </summary>
    public static class FuncLoadLanguage
    {
        /// <summary>
        /// Fills cf.list_language with the language names of the header, in column order, and
        /// cf.dict_language with one BaseLanguage per language.
        /// </summary>
        public static void Load(string path)
        {
            List<List<string>> rows = ReadCsv(File.ReadAllText(path, Encoding.UTF8));
            cf.dict_language = new Dictionary<string, BaseLanguage>();
            cf.list_language = new List<string>();
            List<string> header = rows[0];
            for (int i = 1; i < header.Count; i++)
            {
                cf.list_language.Add(header[i]);
                cf.dict_language[header[i]] = new BaseLanguage();
            }
            for (int r = 1; r < rows.Count; r++)
            {
                List<string> row = rows[r];
                // A short row leaves the languages it lacks without the key.
                for (int i = 1; i < header.Count && i < row.Count; i++)
                {
                    cf.dict_language[header[i]].dict_text[row[0]] = row[i];
                }
            }
        }

        /// <summary>
        /// Splits CSV text into rows of fields. Blank lines give no row.
        /// </summary>
        private static List<List<string>> ReadCsv(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        field.Append(text[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',')
                {
                    row.Add(field.ToString());
                    field.Clear();
                }
                else if (c == '\n')
                {
                    EndRow(rows, ref row, field);
                }
                else if (c != '\r')
                    field.Append(c);
            }
            EndRow(rows, ref row, field);
            return rows;
        }

        private static void EndRow(List<List<string>> rows, ref List<string> row, StringBuilder field)
        {
            row.Add(field.ToString());
            field.Clear();
            if (row.Count > 1 || row[0].Length > 0)
                rows.Add(row);
            row = new List<string>();
        }
    }
}
