/*
 * Holds the program's settings as one shared object of public fields and keeps them in
 * data\twconfig.ini under configPath. The single instance is built by a static initializer whose
 * constructor calls Load, so the field initializers supply defaults and Load then overwrites each
 * key found in the decrypted file. Save writes the fields back as key=value lines in Shift_JIS,
 * encrypts the file and deletes the plain copy. Load decrypts the file, parses it line by line and
 * deletes the plain copy again. Reload repeats Load on the same instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace WebBrowser
{
	public class Config
	{
		/// <summary>
		/// Save does not write it and Load does not read it, so it lives only for the current run
		/// and starts false each time.
		/// </summary>
		public bool IsOpenEvent = false;
		public string loginname_off = "0";
		public string password_off = "0";
		/// <summary>
		/// Window geometry is kept as text exactly as it appears in the file. Nothing in this class
		/// parses or checks it, and "0" stays until a key replaces it.
		/// </summary>
		public string window_width = "0";
		public string window_height = "0";
		public string window_x = "0";
		public string window_y = "0";
		
		public string window_width2 = "0";
		public string window_height2 = "0";
		public string window_x2 = "0";
		public string window_y2 = "0";
		
		public string window_width3 = "0";
		public string window_height3 = "0";
		public string window_x3 = "0";
		public string window_y3 = "0";
		
		public string window_width4 = "0";
		public string window_height4 = "0";
		public string window_x4 = "0";
		public string window_y4 = "0";

		public string edit_window_width = "0";
		public string edit_window_height = "0";
		public string edit_window_x = "0";
		public string edit_window_y = "0";

		public string free_version = "1";
		/// <summary>
		/// Save does not write it and Load does not read it, so it always comes from this
		/// initializer.
		/// </summary>
		public string version = "2.0*";
		
		public string tw_url = "http://shortener.example/s/";
		public string id_base = "nanasi";
		public string pass_base = "BASE_PASSWORD_PLACEHOLDER";
		
		public string id = "nanasi";
		public string pass = "nanasi";
		
		public string homeurl = "http://www.yahoo.co.jp/";

		public Color textColor = Color.Black;
		public Color bgColor = ColorTranslator.FromHtml("#FFFFCE");

		public Color hiTextColor = Color.White;
		public Color hiBgColor = Color.Blue;

		public Color henTextColor = Color.White;
		public Color henBgColor = Color.Blue;

		public string fontName = "MS UI Gothic";
		public int fontSize = 12;
		/// <summary>
		/// Save writes it as a plain integer and Load parses it back with Convert.ToInt32, the same
		/// way as fontSize.
		/// </summary>
		public int threadSleep = 100;
		public string ImageFormat = "GIF";
		
		public string app_path = "";
		public string image_dir = "";
		public string devID = "";
		public string afiID = "";
		public string accessID = "";
		public string assoID = "";
		public string aImageMode = "middle";
		public string ImageMode = "middle";
		public string IsComment = "false";
		public string Carrier = "0";
		public string DateStr = "";
		public string ClickCount = "0";
		public string SelectedPath = ".";
		public string SaveHPDir = "";
		public string cdisp_flg = "1";
		public string sound_flg = "1";
		public string http_flg = "1";

		/// <summary>
		/// These markup fragments are stored word for word. Load trims each line, so spaces at the
		/// start or end of such a value are lost on reload.
		/// </summary>
		public string time_start_word1 = "<div style=\"font-size:small;\">";
		public string time_end_word1 = "&nbsp;";
		
		public string time_start_word2 = "<span style=\"font-size:small;\">";
		public string time_end_word2 = "&nbsp;";
		
		public string temp_baseDir = "tmp_mv";
		
		/// <summary>
		/// The path is relative to the process's current directory, not to the executable's folder.
		/// It is not persisted, so Load and Save always use this value unless code changes it at
		/// run time.
		/// </summary>
		public string configPath = ".\\";
		
		public string EmojiPath = "";

		public string csv_path = "";
		public string prevFile = "";
		public string TimestampDir_flg = "0";
		public string DateFormat = "YYYY年MM月DD日";
		public string search_count = "0";
		/// <summary>
		/// It is stored as text, not as a number, and Load reads it through GetValue.
		/// </summary>
		public string rireki_maxcount = "500";
		
		public string twitter_id2 = "";
		public string twitter_pass2 = "";
		public string twitter_kankaku = "更新なし";
		public string twitter_twdel = "0";
		
		public string backupDir = ".\\";

		/// <summary>
		/// It is not saved or loaded. iconArray_base below is a separate array with the same 27
		/// entries, so changing an element of one leaves the other untouched.
		/// </summary>
		public string[] iconArray = new string[27] { "薔薇（レッド）", "薔薇（ブルー）", "薔薇（パープル）", "薔薇（ライム）", "薔薇（イエロー）", "薔薇（アクア）", "薔薇（ホットピンク）", "薔薇（ブラック）", "携帯電話", "インターネット", 
			"ノート", "ハート", "パソコン", "ノートパソコン", "フォルダ", "ホームページ", "家", "YouTube", "ヤフー", "グーグル", "楽天", "アマゾン", 
			"モバイル", "ブログ", "メモ", "日記", "モモ" };

		public string[] iconArray_base = new string[27] { "薔薇（レッド）", "薔薇（ブルー）", "薔薇（パープル）", "薔薇（ライム）", "薔薇（イエロー）", "薔薇（アクア）", "薔薇（ホットピンク）", "薔薇（ブラック）", "携帯電話", "インターネット", 
			"ノート", "ハート", "パソコン", "ノートパソコン", "フォルダ", "ホームページ", "家", "YouTube", "ヤフー", "グーグル", "楽天", "アマゾン", 
			"モバイル", "ブログ", "メモ", "日記", "モモ" };

		public string usermail = "";
		public string errorCount = "0";

		//連携用共通Twitterアカウント
		public string consumer_key = "YOUR_CONSUMER_KEY";
		public string consumer_secret = "YOUR_CONSUMER_SECRET";

		public string access_token = "";
		public string access_token_secret = "";
		
		/// <summary>
		/// The type initializer runs this before the field is first read, so the settings are
		/// loaded once, when Config is first used.
		/// </summary>
		static Config config = new Config();


		/// <summary>
		/// The constructor is private, so the static field above holds the only instance. Field
		/// initializers run before this body, so Load overwrites the defaults key by key.
		/// </summary>
		private Config()
		{
			this.Load();
		}
		

		/// <summary>
		/// Every caller gets the same object, so a change made anywhere is seen everywhere and is
		/// written by the next Save.
		/// </summary>
		public static Config GetInstance()
		{
			return config;
		}

		/// <summary>
		/// Writes every persisted key as key=value in Shift_JIS, encrypts the file, then deletes
		/// the plain copy.
		/// </summary>
		public void Save()
		{
			// This goes through the shared instance, which is this object. CreateDirectory also
			// creates any missing parent folders.
			string dataPath = config.configPath + "data";
			if (!Directory.Exists(dataPath))
			{
				Directory.CreateDirectory(dataPath);
			}
// Code page 932 is Shift_JIS, and Load reads with the same code page. Characters outside that code
// page cannot be written in it, so they do not survive a save and reload.
Encoding sjisEnc = Encoding.GetEncoding(932);
			// Passing false overwrites any plain file left behind. A value containing a line break,
			// or an '=' under a key that Load does not read through GetValue, will not read back as
			// written (see Load).
			StreamWriter stw = new StreamWriter(dataPath + "\\twconfig.ini", false, sjisEnc);
			stw.WriteLine("bgColor=" + ToHex(bgColor));
			stw.WriteLine("textColor=" + ToHex(textColor));
			stw.WriteLine("hiTextColor=" + ToHex(hiTextColor));
			stw.WriteLine("hiBgColor=" + ToHex(hiBgColor));
			stw.WriteLine("henTextColor=" + ToHex(henTextColor));
			stw.WriteLine("henBgColor=" + ToHex(henBgColor));
			stw.WriteLine("loginname_off=" + loginname_off);
			stw.WriteLine("password_off=" + password_off);
			stw.WriteLine("window_width=" + window_width);
			stw.WriteLine("window_height=" + window_height);
			stw.WriteLine("window_x=" + window_x);
			stw.WriteLine("window_y=" + window_y);
			
			stw.WriteLine("window_width2=" + window_width2);
			stw.WriteLine("window_height2=" + window_height2);
			stw.WriteLine("window_x2=" + window_x2);
			stw.WriteLine("window_y2=" + window_y2);
			
			stw.WriteLine("window_width3=" + window_width3);
			stw.WriteLine("window_height3=" + window_height3);
			stw.WriteLine("window_x3=" + window_x3);
			stw.WriteLine("window_y3=" + window_y3);
			
			stw.WriteLine("window_width4=" + window_width4);
			stw.WriteLine("window_height4=" + window_height4);
			stw.WriteLine("window_x4=" + window_x4);
			stw.WriteLine("window_y4=" + window_y4);
			
			stw.WriteLine("free_version=" + free_version);
			stw.WriteLine("homeurl=" + homeurl);
			// The integers are formatted with ToString and parsed back in Load with
			// Convert.ToInt32.
			stw.WriteLine("fontSize=" + fontSize);
			stw.WriteLine("threadSleep=" + threadSleep);
			stw.WriteLine("fontName=" + fontName);
			stw.WriteLine("ImageFormat=" + ImageFormat);
			stw.WriteLine("app_path=" + app_path);
			stw.WriteLine("image_dir=" + image_dir);
			stw.WriteLine("afiID=" + afiID);
			stw.WriteLine("devID=" + devID);
			stw.WriteLine("ImageMode=" + ImageMode);
			stw.WriteLine("aImageMode=" + aImageMode);
			stw.WriteLine("IsComment=" + IsComment);
			stw.WriteLine("Carrier=" + Carrier);
			stw.WriteLine("accessID=" + accessID);
			stw.WriteLine("assoID=" + assoID);
			stw.WriteLine("DateStr=" + DateStr);
			stw.WriteLine("ClickCount=" + ClickCount);
			stw.WriteLine("SelectedPath=" + SelectedPath);
			stw.WriteLine("SaveHPDir=" + SaveHPDir);
			stw.WriteLine("cdisp_flg=" + cdisp_flg);
			stw.WriteLine("sound_flg=" + sound_flg);
			stw.WriteLine("http_flg=" + http_flg);
			stw.WriteLine("time_start_word1=" + time_start_word1);
			stw.WriteLine("time_start_word2=" + time_start_word2);
			stw.WriteLine("time_end_word1=" + time_end_word1);
			stw.WriteLine("time_end_word2=" + time_end_word2);
			stw.WriteLine("id=" + id);
			stw.WriteLine("pass=" + pass);
			stw.WriteLine("EmojiPath=" + EmojiPath);
			stw.WriteLine("csv_path=" + csv_path);
			stw.WriteLine("prevFile=" + prevFile);
			stw.WriteLine("search_count=" + search_count);
			stw.WriteLine("rireki_maxcount=" + rireki_maxcount);
			stw.WriteLine("TimestampDir_flg=" + TimestampDir_flg);
			stw.WriteLine("DateFormat=" + DateFormat);
			
			stw.WriteLine("backupDir=" + backupDir);
			
			stw.WriteLine("edit_window_width=" + edit_window_width);
			stw.WriteLine("edit_window_x=" + edit_window_x);
			stw.WriteLine("edit_window_y=" + edit_window_y);
			stw.WriteLine("edit_window_height=" + edit_window_height);
			stw.WriteLine("usermail=" + usermail);
			stw.WriteLine("errorCount=" + errorCount);

			stw.WriteLine("tw_url=" + tw_url);
			stw.WriteLine("id_base=" + id_base);
			stw.WriteLine("pass_base=" + pass_base);

			stw.WriteLine("twitter_id2=" + twitter_id2);
			stw.WriteLine("twitter_pass2=" + twitter_pass2);
			stw.WriteLine("twitter_kankaku=" + twitter_kankaku);
			stw.WriteLine("twitter_twdel=" + twitter_twdel);
			
			stw.WriteLine("access_token=" + access_token);
			stw.WriteLine("access_token_secret=" + access_token_secret);


			// Close flushes and releases the file, and this must happen before EncryptFile reads
			// it.
			stw.Close();
			// Load calls DecryptFile with the same literal passphrase, so the two literals must
			// stay identical or saved settings cannot be read back.
			Encrypt.EncryptFile(dataPath + "\\twconfig.ini", "CONFIG_FILE_PASSWORD");
			// After this only the encrypted output is left. Load acts only when twconfig.ini.enc
			// exists.
			File.Delete(dataPath + "\\twconfig.ini");
		}

		/// <summary>
		/// Writes #RRGGBB with two upper-case hex digits per channel. For example, the default
		/// bgColor (255, 255, 206) becomes #FFFFCE, which ColorTranslator.FromHtml reads back.
		/// Alpha is dropped.
		/// </summary>
		private static string ToHex(Color color)
		{
			return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
		}

		/// <summary>
		/// Load runs from the constructor and from Reload. When twconfig.ini.enc is missing it
		/// changes nothing, so a first run keeps every default.
		/// </summary>
		void Load()
		{
			// This uses this.configPath, which at construction still holds its initializer because
			// configPath is not one of the keys read.
			string dataPath = configPath + "data";
			
			if (File.Exists(dataPath + "\\twconfig.ini.enc"))
			{
				// The lines below read the plain twconfig.ini, so they expect DecryptFile to leave
				// it at that path.
				Encrypt.DecryptFile(dataPath + "\\twconfig.ini.enc", "CONFIG_FILE_PASSWORD");
				Encoding sjisEnc = Encoding.GetEncoding(932);
				StreamReader srData = new StreamReader(dataPath + "\\twconfig.ini", sjisEnc);
				string data = srData.ReadToEnd();
				srData.Close();
				// WriteLine ends lines with CR LF on Windows and LF alone under Mono on Linux, so
				// dropping CR and splitting on LF yields one entry per line for either file.
				data = data.Replace("\r", "");
				string[] splitInputLines = data.Split('\n');
				string str;
				string[] s;
				foreach (string inputLine in splitInputLines)
				{
					// Trim only removes spaces around the whole line. For "fontSize = 14" the key
					// becomes "fontSize " with a trailing space, which matches nothing, so the
					// line is skipped.
					str = inputLine.Trim();
					s = str.Split('=');
					// Only lines with at least one '=' are applied. Blank lines and unknown keys
					// are skipped, leaving the field unchanged. A value that itself contains '='
					// is kept whole by the keys read through GetValue; the others take s[1].
					if (s.Length >= 2)
					{
						// Keys are matched exactly and case-sensitively. Their order in the file
						// does not matter, and when a key appears twice the later line wins.
						if (s[0].Equals("loginname_off"))
						{
							loginname_off = s[1];
						} 
						else if (s[0].Equals("password_off"))
						{
							password_off = s[1];
						} 
						else if (s[0].Equals("window_width"))
						{
							window_width = s[1];
						}
						else if (s[0].Equals("window_height"))
						{
							window_height = s[1];
						}
						else if (s[0].Equals("window_x"))
						{
							window_x = s[1];
						}
						else if (s[0].Equals("window_y"))
						{
							window_y = s[1];
						}
						else if (s[0].Equals("window_width2"))
						{
							window_width2 = s[1];
						}
						else if (s[0].Equals("window_height2"))
						{
							window_height2 = s[1];
						}
						else if (s[0].Equals("window_x2"))
						{
							window_x2 = s[1];
						}
						else if (s[0].Equals("window_y2"))
						{
							window_y2 = s[1];
						}
						else if (s[0].Equals("window_width3"))
						{
							window_width3 = s[1];
						}
						else if (s[0].Equals("window_height3"))
						{
							window_height3 = s[1];
						}
						else if (s[0].Equals("window_x3"))
						{
							window_x3 = s[1];
						}
						else if (s[0].Equals("window_y3"))
						{
							window_y3 = s[1];
						}
						else if (s[0].Equals("window_width4"))
						{
							window_width4 = s[1];
						}
						else if (s[0].Equals("window_height4"))
						{
							window_height4 = s[1];
						}
						else if (s[0].Equals("window_x4"))
						{
							window_x4 = s[1];
						}
						else if (s[0].Equals("window_y4"))
						{
							window_y4 = s[1];
						}
						else if (s[0].Equals("free_version"))
						{
							free_version = s[1];
						}
						else if (s[0].Equals("homeurl"))
						{
							homeurl = s[1];
						}
						else if (s[0].Equals("textColor"))
						{
							// A value that FromHtml cannot parse throws, and Load does not catch
							// it, so the exception reaches the caller, either the constructor or
							// Reload.
							textColor = ColorTranslator.FromHtml(s[1]);
						}
						else if (s[0].Equals("bgColor"))
						{
							bgColor = ColorTranslator.FromHtml(s[1]);
						}
						else if (s[0].Equals("hiTextColor"))
						{
							hiTextColor = ColorTranslator.FromHtml(s[1]);
						}
						else if (s[0].Equals("hiBgColor"))
						{
							hiBgColor = ColorTranslator.FromHtml(s[1]);
						}
						else if (s[0].Equals("henTextColor"))
						{
							henTextColor = ColorTranslator.FromHtml(s[1]);
						}
						else if (s[0].Equals("henBgColor"))
						{
							henBgColor = ColorTranslator.FromHtml(s[1]);
						}
						else if (s[0].Equals("fontName"))
						{
							fontName = s[1];
						}
						else if (s[0].Equals("ImageFormat"))
						{
							ImageFormat = s[1];
						}
						else if (s[0].Equals("app_path"))
						{
							app_path = s[1];
						}
						else if (s[0].Equals("image_dir"))
						{
							image_dir = s[1];
						}
						else if (s[0].Equals("afiID"))
						{
							afiID = s[1];
						}
						else if (s[0].Equals("devID"))
						{
							devID = s[1];
						}
						else if (s[0].Equals("ImageMode"))
						{
							ImageMode = s[1];
						}
						else if (s[0].Equals("aImageMode"))
						{
							aImageMode = s[1];
						}
						else if (s[0].Equals("IsComment"))
						{
							IsComment = s[1];
						}
						else if (s[0].Equals("Carrier"))
						{
							Carrier = s[1];
						}
						else if (s[0].Equals("accessID"))
						{
							accessID = s[1];
						}
						else if (s[0].Equals("assoID"))
						{
							assoID = s[1];
						}
						else if (s[0].Equals("DateStr"))
						{
							DateStr = s[1];
						}
						else if (s[0].Equals("ClickCount"))
						{
							ClickCount = s[1];
						}
						else if (s[0].Equals("fontSize"))
						{
							try
							{
								// A value such as "12pt" makes Convert.ToInt32 throw. The empty
								// catch keeps the previous fontSize, 12 by default, and parsing
								// goes on with the next line.
								fontSize = Convert.ToInt32(s[1]);
							}
							catch(Exception)
							{
							}
						}
						else if (s[0].Equals("threadSleep"))
						{
							try
							{
								// A value that does not parse as an integer leaves threadSleep at
								// its previous value, 100 by default.
								threadSleep = Convert.ToInt32(s[1]);
							}
							catch(Exception)
							{
							}
						}
						else if (s[0].Equals("SaveHPDir"))
						{
							SaveHPDir = s[1];
						}
						else if (s[0].Equals("SelectedPath"))
						{
							SelectedPath = s[1];
						}
						else if (s[0].Equals("cdisp_flg"))
						{
							cdisp_flg = s[1];
						}
						else if (s[0].Equals("sound_flg"))
						{
							sound_flg = s[1];
						}
						else if (s[0].Equals("http_flg"))
						{
							http_flg = s[1];
						}
						else if (s[0].Equals("time_start_word1"))
						{
							time_start_word1 = s[1];
						}
						else if (s[0].Equals("time_start_word2"))
						{
							time_start_word2 = s[1];
						}
						else if (s[0].Equals("time_end_word1"))
						{
							time_end_word1 = s[1];
						}
						else if (s[0].Equals("time_end_word2"))
						{
							time_end_word2 = s[1];
						}
						else if (s[0].Equals("id"))
						{
							id = s[1];
						}
						else if (s[0].Equals("pass"))
						{
							pass = s[1];
						}
						else if (s[0].Equals("EmojiPath"))
						{
							EmojiPath = s[1];
						}
						else if (s[0].Equals("csv_path"))
						{
							csv_path = GetValue(s);
						}
						else if (s[0].Equals("prevFile"))
						{
							prevFile = GetValue(s);
						}
						else if (s[0].Equals("search_count"))
						{
							search_count = GetValue(s);
						}
						else if (s[0].Equals("rireki_maxcount"))
						{
							rireki_maxcount = GetValue(s);
						}
						else if (s[0].Equals("TimestampDir_flg"))
						{
							TimestampDir_flg = s[1];
						}
						else if (s[0].Equals("DateFormat"))
						{
							DateFormat = s[1];
						}
						else if (s[0].Equals("backupDir"))
						{
							backupDir = GetValue(s);
						}
						else if (s[0].Equals("edit_window_width"))
						{
							edit_window_width = s[1];
						}else if (s[0].Equals("edit_window_height"))
						{
							edit_window_height = s[1];
						}
						else if (s[0].Equals("edit_window_x"))
						{
							edit_window_x = s[1];
						}
						else if (s[0].Equals("edit_window_y"))
						{
							edit_window_y = s[1];
						}
						else if (s[0].Equals("usermail"))
						{
							usermail = GetValue(s);
						}
						else if (s[0].Equals("errorCount"))
						{
							errorCount = s[1];
						}
						else if (s[0].Equals("tw_url"))
						{
							tw_url = s[1];
						}
						else if (s[0].Equals("id_base"))
						{
							id_base = s[1];
						}
						else if (s[0].Equals("pass_base"))
						{
							pass_base = s[1];
						}
						else if (s[0].Equals("twitter_id2"))
						{
							twitter_id2 = s[1];
						}
						else if (s[0].Equals("twitter_pass2"))
						{
							twitter_pass2 = s[1];
						}
						else if (s[0].Equals("twitter_kankaku"))
						{
							twitter_kankaku = s[1];
						}
						else if (s[0].Equals("twitter_twdel"))
						{
							twitter_twdel = s[1];
						}
						else if (s[0].Equals("access_token"))
						{
							access_token = s[1];
						}
						else if (s[0].Equals("access_token_secret"))
						{
							access_token_secret = s[1];
						}
					}
				}
				
				// Deleting the decrypted plain copy once it is parsed keeps the plain text from
				// staying next to the encrypted file.
				File.Delete(dataPath + "\\twconfig.ini");
			}
		}

		/// <summary>
		/// GetValue rebuilds the value from every piece after the key and puts back the '=' that
		/// Split removed. For "prevFile=a=b=c" the array is {"prevFile","a","b","c"} and the result
		/// is "a=b=c". For "prevFile=" the array is {"prevFile",""} and the result is "".
		/// </summary>
		private string GetValue(string[] data)
		{
			try
			{
				string temp = "";
				for (int i = 1; i < data.Length; i++)
				{
					if (i > 1)
					{
						temp += "=";
					} 
					temp += data[i];
				}
				return temp;
			}
			catch (Exception e)
			{
				// The error is shown in a message box and control falls through to return "", so
				// the field becomes empty.
				MessageBox.Show(e.Message);
			}
			return "";
		}
		
		/// <summary>
		/// Reload runs Load again over the current values. Keys in the file overwrite fields, but
		/// fields whose keys are missing keep their current values rather than going back to the
		/// defaults.
		/// </summary>
		public void Reload()
		{
			this.Load();
		}




	}
}
