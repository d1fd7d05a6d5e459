/*
 * Guesses the encoding of a byte array in separate passes that share nothing but the input. The
 * first pass looks for bytes at or below 0x06, 0x7F or 0xFF, and returns UTF-16 or null if it
 * finds any. The second pass returns early when an escape byte starts one of several fixed
 * patterns. Otherwise three passes count byte groups that fit Shift-JIS, EUC and UTF-8 lead and
 * trail ranges, and the largest count picks the encoding.
 */
using System.Text;

namespace WebBrowser
{
    class CheckEncode
    {
        //  判断文件编码：日文EUC的判断方法
        public static System.Text.Encoding GetCode(byte[] byts)
        {
            int total = byts.Length;
            int unicodeBytes = 0;
            // UnicodeBOM
            int unicodeBOM = 0;
            //SJISbytes 
            int SJISbytes = 0;

            //半角カタカナを含むEUCの2バイト文字の個数
            //英数字は含まない
            int eucsbytes = 0;
            //UTF8の3バイト文字の個数
            //英数字は含まない
            int u8_3bytes = 0;

            byte check_1, check_2;
            for (int i = 0; i < total; i++)
            {
                if (byts[i] <= 0x06 || byts[i] == 0x7f || byts[i] == 0xff)
                {
                    unicodeBytes++;
                    // Counts 0x00 bytes that are neither first nor last and follow a byte no
                    // higher than 0x7F. Example: 41 00 42 00 counts one hit at index 1; index 3 is
                    // last and is skipped, so Unicode is returned.
                    if ((((total - 1) > i) && byts[i] == 0 && i > 0) && byts[i - 1] <= 0x7F)
                    {
                        unicodeBOM++;
                    }
                }

            }

            if (unicodeBytes > 0)
            {
                if (unicodeBOM > 0)
                {
                    return System.Text.Encoding.Unicode;
                }
                else
                {
                    // Such bytes with no zero pattern return null rather than falling through to
                    // the counting passes, so callers must handle a null encoding.
                    return null;
                }
            }

            // The loop stops one short of the end so byts[i + 1] is always valid; longer patterns
            // check their own length with (total - n) > i first.
            for (int i = 0; i < total - 1; i++)
            {
                check_1 = byts[i];
                check_2 = byts[i + 1];

                // first byte 1B
                if (check_1 == 0x1B)
                {
                    // An escape byte followed by a byte of 0x80 or more returns ASCII at once,
                    // before any fixed pattern is tried.
                    if (check_2 >= 0x80)
                    {
                        return System.Text.Encoding.ASCII;
                    }
                    if ((total - 2) > i && check_2 == 0x24 && byts[i + 2] == 0x40)
                    {
                        // Every escape pattern returns the same code page 50220, so the first
                        // match anywhere in the input decides.
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    if ((total - 2) > i && check_2 == 0x24 && byts[i + 2] == 0x42)
                    {
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    if ((total - 5) > i && check_2 == 0x26 && byts[i + 2] == 0x40 && byts[i + 3] == 0x1B && byts[i + 4] == 0x24 && byts[i + 5] == 0x42)
                    {
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    if ((total - 3) > i && check_2 == 0x24 && byts[i + 2] == 0x28 && byts[i + 3] == 0x44)
                    {
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                    if ((total - 2) > i && check_2 == 0x28)
                    {
                        if (byts[i + 2] == 0x42 || byts[i + 2] == 0x4A)
                        {
                            return System.Text.Encoding.GetEncoding(50220);
                        }
                    }
                    if ((total - 2) > i && check_2 == 0x28 && byts[i + 2] == 0x49)
                    {
                        return System.Text.Encoding.GetEncoding(50220);
                    }
                }
            }
            for (int i = 0; i < total - 1; i++)
            {
                check_1 = byts[i];
                check_2 = byts[i + 1];

                //Bytes for SJIS
                if ((check_1 >= 0x81 && check_1 <= 0x9F) || (check_1 >= 0xE0 && check_1 <= 0xFC))
                {
                    // A matching pair adds 2 and skips its second byte, so that byte can't start
                    // another pair. Example: 82 A0 counts 2 here and matches nothing in the EUC or
                    // UTF-8 passes, so code page 932 is returned.
                    if ((check_2 >= 0x40 && check_2 <= 0x7E) || (check_2 >= 0x80 && check_2 <= 0xFC))
                    {
                        SJISbytes += 2;
                        i++;
                    }
                }
            }
            for (int i = 0; i < total - 1; i++)
            {
                check_1 = byts[i];
                check_2 = byts[i + 1];

                if ((check_1 >= 0xA1 && check_1 <= 0xFE) &&
                    (check_2 >= 0xA1 && check_2 <= 0xFE))
                {
                    eucsbytes += 2;
                    i++;
                }
                else if (check_1 == 0x8E && (check_2 >= 0xA1 && check_2 <= 0xDF))
                {	//半角カタカナ
                    eucsbytes += 2;
                    i++;
                }
                else if (((total - 2) > i) && check_1 == 0x8F && (check_2 >= 0xA1 && check_2 <= 0xFE))
                {
                    if ((byts[i + 2] >= 0xa1 && byts[i + 2] <= 0xfe))
                    {
                        eucsbytes += 3;
                        i += 2;
                    }
                }
            }


            for (int i = 0; i < total - 1; i++)
            {
                check_1 = byts[i];
                check_2 = byts[i + 1];

                // bytes for utf8
                if ((check_1 >= 0xC0 && check_1 <= 0xDF) && (check_2 >= 0x80 && check_2 <= 0xBF))
                {
                    // Despite its name, this counter takes two-byte sequences (lead C0–DF, one
                    // trail 80–BF) as well as three-byte ones (lead E0–EF, two trails).
                    u8_3bytes += 2;
                    i++;
                }
                else if (((total - 2) > i) && check_1 >= 0xE0 && check_1 <= 0xEF
                      && check_2 >= 0x80 && check_2 <= 0xBF
                      && byts[i + 2] >= 0x80 && byts[i + 2] <= 0xBF)
                {
                    u8_3bytes += 3;
                    i += 2;
                }
            }


            // A count wins only if it is strictly greater than both others. Ties fall to the final
            // null, and so does input with no matches, including an empty array.
            if (eucsbytes > SJISbytes && eucsbytes > u8_3bytes)
            {
                return System.Text.Encoding.GetEncoding(51932);
            }
            if (SJISbytes > eucsbytes && SJISbytes > u8_3bytes)
            {
                return System.Text.Encoding.GetEncoding(932);
            }
            else if (u8_3bytes > eucsbytes && u8_3bytes > SJISbytes)
            {
                return System.Text.Encoding.UTF8;
            }
            else
            {
                return null;
            }
        }
   }
}
