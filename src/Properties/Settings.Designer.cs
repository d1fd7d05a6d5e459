namespace WebBrowser.Properties
{
    // Visual Studio Whidbey 程序中的此类提供了此类中的设置的动态支持
    // (“我的设置”)功能。
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute(), 
     global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
