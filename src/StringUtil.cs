/*
 * Text cleanup helpers: RemoveKigou trims trailing marks listed in deleteArray, and ConvertMozi
 * maps a few accented letters and dashes to ASCII and drops exclamation marks.
 */
using System;

namespace WebBrowser
{
    public class StringUtil
    {
        static string[] deleteArray = new string[] { ",", "(", ".", ")" };

        public static string RemoveKigou(string str)
        {
            for (int i = 0; i < deleteArray.Length; i++)
            {
                int index = str.LastIndexOf(deleteArray[i]);
                // A mark counts only if its last occurrence is the final character. Example:
                // "abc)." loses ".", restarts, then loses ")", giving "abc".
                if (str.Length > 0 && index == str.Length - 1)
                {
                    str = str.Substring(0, str.Length - 1);
                    // Start over, so trailing marks are removed in any order.
                    i = -1;
                }
            }

            return str;
        }

        public static string ConvertMozi(string str)
        {
            str = str.Replace("ī", "i");
            str = str.Replace("ā", "a");
            str = str.Replace("ū", "u");
            str = str.Replace("ō", "o");
            str = str.Replace("Ō", "O");
            str = str.Replace("—", "-");
            str = str.Replace("–", "-");
            str = str.Replace("!", "");
            str = str.Replace("é", "e");
            return str;
        }
    }
}
