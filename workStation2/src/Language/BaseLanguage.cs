using System.Collections.Generic;

namespace workStation2.Language
{
    /// <summary>
    /// 一种语言的界面文本：Config/Language.csv 中该语言一列的内容，由 FuncLoadLanguage 填入。
    /// The texts of one language, keyed by the names the callers pass to GetProperty.
    /// </summary>
    public class BaseLanguage
    {
        /// <summary>
        /// 文本键 → 该语言的文本
        /// </summary>
        public Dictionary<string, string> dict_text = new Dictionary<string, string>();

        /// <summary>
        /// Returns the text of the key in this language. A key the table lacks gives the key
        /// itself, so the missing text shows on screen and callers that put the result into a
        /// control, a message or Contains() still get a plain string.
        /// </summary>
        public string GetProperty(string key)
        {
            return dict_text.TryGetValue(key, out string text) ? text : key;
        }
    }
}
