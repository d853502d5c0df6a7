/*
 * Shows a save dialog and writes one record (order number, product number and current) to a UTF-8
 * CSV file at the chosen path. ShowSaveFileDialog sets up the dialog and, once the user confirms,
 * passes the path to ExportCSV. ExportCSV takes its header titles from the current user's language
 * table and reports success or failure through cf.funcBase.ShowMessageBox.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using workStation2.C_DRAVEVIO;
using workStation2.CommonField;
using workStation2.Company;
using workStation2.Language;

namespace workStation2.C_DRAVEVIO
{
    public class Func_Base_DRAVEVIO
    {
        Chinese language;

        public void CheckPasswordProtected()
        {
            Pelreto company = cf.User.company_object;
            MyProject myProject = cf.MyProject;
        }
        /// <summary>
        /// The title, extension, filter and suggested name only shape the dialog, while the three
        /// record values pass unchanged to ExportCSV with the path the user picked.
        /// </summary>
        public string ShowSaveFileDialog(string title, string defaultExtension, string filter, string fileName , string bill_number, string production_number, string current)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = title,
                Filter = filter, // 文件过滤器
                DefaultExt = defaultExtension,
                FileName = fileName,
                AddExtension = true, // 如果用户没有输入扩展名，自动添加默认扩展名
                CheckFileExists = false, // 不检查文件是否存在，因为我们要创建新文件
                CheckPathExists = true, // 检查路径是否存在
                OverwritePrompt = true // 覆盖提示
            };

            // 显示对话框并获取结果
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Cancelling or closing the dialog skips the export, so no file is written and no
                // message is shown.
                ExportCSV(bill_number, production_number, current, saveFileDialog.FileName);
            }
            return null;
        }
        /// <summary>
        /// Writes a header row of three column titles in the current user's language, then the
        /// record: order number, product number and the measured current.
        /// </summary>
        private void ExportCSV(string bill_number, string production_number, string current, string filePath)
        {
            MyProject myProject = cf.MyProject;
            string current_language = cf.User.language_name;
            // This lookup sits outside the try block, so a language name missing from
            // cf.dict_language throws KeyNotFoundException to the caller instead of showing the
            // failure message.
            BaseLanguage languageClass = cf.dict_language[current_language];
            try
            {
                // 创建 StringBuilder 来构建文件内容
                StringBuilder csvContent = new StringBuilder();

                // 添加标题行
                string[] headers = { languageClass.GetProperty("bill_number"),
                    languageClass.GetProperty("production_number"),
                    languageClass.GetProperty("current_e")
                };
                for (int i = 0; i < headers.Length; i++)
                {
                    csvContent.Append(headers[i]);
                    if (i < headers.Length) csvContent.Append(",");
                }
                csvContent.Append(",");
                csvContent.AppendLine();
                // The data row joins the three values with commas, in the same order as the header
                // titles.
                csvContent.AppendLine(bill_number + "," + production_number + "," + current);
                // 写入文件
                File.WriteAllText(filePath, csvContent.ToString(), Encoding.UTF8);
                // Reached only after File.WriteAllText returns; any exception while building or
                // writing, such as a locked target file, goes to the catch and shows the other
                // message instead.
                cf.funcBase.ShowMessageBox(languageClass.GetProperty("message_title_info"), languageClass.GetProperty("messageBox_info_9"));
            }
            catch (Exception)
            {
                cf.funcBase.ShowMessageBox(languageClass.GetProperty("message_title_info"), languageClass.GetProperty("messageBox_info_10"));
            }
        }
    }
}
