/*
 * Starts the browser window. Main reads the saved window position and size from the Config
 * instance, applies them to Form1, then runs the message loop. When the configuration marks a free
 * version, a named mutex allows only one running instance. Errors during layout or run are shown
 * in a message box instead of ending the process.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace WebBrowser
{
	static class Program
	{
		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main()
		{


            Config config=Config.GetInstance();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Form1 form1=new Form1();
			form1.StartPosition=FormStartPosition.CenterScreen;

			try{
			
				// The config path becomes the current working directory with a trailing backslash.
				config.configPath=System.IO.Path.GetFullPath(".")+"\\";
				
				int x=System.Convert.ToInt16(config.window_x);
				int y=System.Convert.ToInt16(config.window_y);
			
				// Coordinates above -10 restore the saved position; anything lower centers and
				// maximizes the window instead. Convert.ToInt16 throws for values outside the
				// Int16 range, and the outer catch reports that.
				if(x>-10 && y>-10)
				{
					form1.StartPosition=FormStartPosition.Manual;
                    form1.Top = y;
                    form1.Left = x;
                    // Size errors are swallowed here, so a bad width or height keeps the restored
                    // position and the form's current size.
                    try
                    {
                        int width = System.Convert.ToInt16(config.window_width);
                        int height = System.Convert.ToInt16(config.window_height);



                        if(width>=350 && height>=200)
						{
							// Sizes under 350×200 are ignored. Example: a saved width of 1920 on a
							// 1920×1040 working area reaches the limit, so the form gets 1820×940
							// at (50, 50) and opens maximized.
							int maxHeight=Screen.GetWorkingArea(new System.Drawing.Point(10, 10)).Height;
							int maxWidth=Screen.GetWorkingArea(new System.Drawing.Point(10, 10)).Width;
						
							if(height>=maxHeight || width>=maxWidth)
							{
                                form1.Width = maxWidth - 100;
                                form1.Height = maxHeight - 100;
                                form1.Left = (maxWidth - form1.Width) / 2;
                                form1.Top = (maxHeight - form1.Height) / 2;
                                form1.WindowState = FormWindowState.Maximized;
							}
							else
							{
                                form1.Width = width;
                                form1.Height = height;
							}
						}
					}catch(Exception)
						{
					
					}
				}
				else
				{
                    

					form1.StartPosition=FormStartPosition.Manual;
					
                  
					
					int maxHeight=Screen.GetWorkingArea(new System.Drawing.Point(10, 10)).Height;
					int maxWidth=Screen.GetWorkingArea(new System.Drawing.Point(10, 10)).Width;

                    form1.Left = (maxWidth - form1.Width) / 2;
                    form1.Top = (maxHeight - form1.Height) / 2;
					
					form1.WindowState=FormWindowState.Maximized;
				}
			}catch(Exception ex)
			{
                MessageBox.Show(ex.Message);

			}


			try{
				if("1".Equals(config.free_version))
				{
					Mutex m=new System.Threading.Mutex(false,Application.ProductName);
					// WaitOne(0) returns false at once if another instance holds the mutex, so
					// this one exits without a window. KeepAlive keeps the mutex from being
					// collected while Run blocks.
					if(m.WaitOne(0, false))
					{
						Application.Run(form1);
					}
					GC.KeepAlive(m);
					m.Close();
				}
				else
				{
					Application.Run(form1);
				}
						
			}catch(Exception ex)
				{
                    MessageBox.Show(ex.Message);

			}
			
		}
	}
}
