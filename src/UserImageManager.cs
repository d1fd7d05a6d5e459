using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;

namespace WebBrowser{
	/// <summary>
	/// UserImageを管理するクラス（シングルトン）
	/// </summary>
	public class UserImageManager
	{
		private static UserImageManager manager = new UserImageManager();
		private Config config = Config.GetInstance();

		/*　ユーザ名や画像名：テキストファイルにして、保存する
			画像：pngで保存する
		*/

		//UserImageを管理する
		public ArrayList userNames = new ArrayList();
		public ArrayList fileNames = new ArrayList();
		public ImageList imageList = new ImageList();

		//インスタンスの取得
		public static UserImageManager GetInstance(){
			return manager;
		}

		//ロード時
		public void Load(){
			//ロード時に明示的に初期化を行う
			//配列
			userNames.Clear();
			fileNames.Clear();

			//images
			imageList.Images.Clear();

			if (! Directory.Exists(config.configPath + "data\\icn\\"))
			  Directory.CreateDirectory(config.configPath + "data\\icn\\");
			
			//ファイル:icn.txt に保存
			string imgsettings = config.configPath + "data\\icn\\icn.txt"; 

			//テキストファイルから配列に読み込み
			try{
				string str = "";
			
				//ファイルがあれば読み込む
				if(File.Exists(imgsettings)){
					// Load and Save must use the same code page 932, or non-ASCII user names are
					// read back wrongly.
					StreamReader sr = new StreamReader(imgsettings, Encoding.GetEncoding(932)); //シフトJISの文字コードで読み込む
					try{
						while((str = sr.ReadLine())!=null){
							string[] splits = str.Split(new Char[]{','});
							// A line is taken only when it splits into exactly two fields and the
							// named image file exists; so a name or file name containing a comma, or a
							// missing image, drops that entry.
							if(splits.Length==2 && File.Exists(config.configPath + "data\\icn\\" + splits[1])){
								// userNames, fileNames and imageList grow together, so index i refers to the
								// same user in all three; Save relies on this pairing.
								userNames.Add(splits[0]);
								fileNames.Add(splits[1]);

								//画像インスタンスの生成
								// The image reads its stream for as long as it lives, so the file is read
								// whole into a memory stream that stays open with the image.
								MemoryStream ms = new MemoryStream(File.ReadAllBytes(config.configPath + "data\\icn\\" + splits[1]));
								Image img = Image.FromStream(ms);
								imageList.Images.Add(img);
							}
						}
					}
					finally{
						sr.Close();
					}
				}
			}
			catch(Exception e){
				// Any read error stops loading at that line; entries read before it stay in the
				// lists.
				MessageBox.Show(e.Message);
			}
		}

		//終了時
		public void Save(){
			//テキストにして、ファイルに保存
			string output = "";
			try{
				//配列から　文字列　へ 変換
				for(int i=0;i<userNames.Count;i++){
					// Each entry becomes "name,file" plus CRLF, the same format Load parses.
					output += (userNames[i].ToString() + "," + fileNames[i].ToString() + "\r\n");
				}
			}
			catch(Exception){}

			//設定ファイル書き込み
			if (! Directory.Exists(config.configPath + "data\\icn\\"))
			  Directory.CreateDirectory(config.configPath + "data\\icn\\");
			
			string configfile = config.configPath + "data\\icn\\icn.txt";
			//ファイル書き込み
			try{
				StreamWriter sw = new StreamWriter(configfile, false, Encoding.GetEncoding(932)); //シフトJISの文字コードで書き込む
				try{
					sw.Write(output);
				}
				finally{
					sw.Close();
				}
			}
			catch(Exception){}
		}

		//ユーザアイコン
		public UserImage GetUserImage(){
			if (! Directory.Exists(config.configPath + "data\\icn\\"))
			  Directory.CreateDirectory(config.configPath + "data\\icn\\");
			
			string from = config.configPath + "data\\icn\\icn.obj";
			UserImage ui = new UserImage();
			// With no file or a failed read, a new empty UserImage is returned, never null.
			if(File.Exists(from)){
				try{
					//Stream（Serializable）を開く
					FileStream fs = new FileStream(from, FileMode.Open, FileAccess.Read);
					try{
						BinaryFormatter formatter = new BinaryFormatter();
						ui = (UserImage)formatter.Deserialize(fs);
					}
					finally{
						fs.Close();
					}
				}
				catch(Exception){}
			}
			return ui;
		}


		//引数をuiに設定する
		public void SetUserImage(UserImage ui){
			if (! Directory.Exists(config.configPath + "data\\icn\\"))
			  Directory.CreateDirectory(config.configPath + "data\\icn\\");

			string to = config.configPath + "data\\icn\\icn.obj";
			try{
				//file をストリーム（Serializable可能）と同一視して、BinaryFormatterで変換し、使える形に変換する。
				//シリアライズして出力
				//ファイルの中身はBinary
				FileStream fs = new FileStream(to, FileMode.Create, FileAccess.Write);
				try{
					BinaryFormatter formatter = new BinaryFormatter();
					formatter.Serialize(fs, ui);
				}
				finally{
					fs.Close();
				}
			}
			catch(Exception){}
		}
	}
}
