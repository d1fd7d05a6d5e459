/*
 * Creates and deletes the tree data file data\param\tree.xml under the shared Config's configPath.
 * FileCheck writes a minimal Shift_JIS XML tree with one root node only when the file is missing,
 * and Remove deletes the file. Both create the folder first and show any exception in a message
 * box instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Drawing.Imaging;

namespace WebBrowser
{
	public class TreeManager
	{
		/// <summary>
		/// Reading Config here starts its one-time Load if nothing has used Config yet.
		/// </summary>
		private Config config = Config.GetInstance();
	
		static TreeManager manager = new TreeManager();
	
		private TreeManager()
		{
			
		}

		public static TreeManager GetInstance()
		{
			return manager;
		}

		public void FileCheck()
		{
			try
			{
				string dataPath = config.configPath + @"data\param";
				if (!Directory.Exists(dataPath))
				{
					Directory.CreateDirectory(dataPath);
				}
				string xml_path = config.configPath + @"data\param\tree.xml";
				if (!File.Exists(xml_path))
				{
					StreamWriter xml_sw = new StreamWriter(xml_path, false, Encoding.GetEncoding(932));
					// The declared shift_jis encoding matches the writer's code page 932, so an
					// XML reader decodes the Japanese node text correctly.
					xml_sw.Write("<?xml version=\"1.0\" encoding=\"shift_jis\"?>");
					xml_sw.Write("<TreeView>");
					xml_sw.Write("<node text=\"トップ\" imageindex=\"0\" tag=\"top\">");
					xml_sw.Write("</node>");
					xml_sw.Write("</TreeView>");
					xml_sw.Close();
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		
		public void Remove()
		{
			try
			{
				string dataPath = config.configPath + @"data\param";
				// File.Delete does not throw for a missing file, but it does throw when the folder
				// is missing. Creating the folder first lets Remove succeed even when nothing has
				// been written yet.
				if (!Directory.Exists(dataPath))
				{
					Directory.CreateDirectory(dataPath);
				}
				string xml_path = config.configPath + @"data\param\tree.xml";
				File.Delete(xml_path);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

	}
}
