/*
 * Holds application-wide values and null-tolerant string helpers. The static constructor takes the
 * assembly directory and reads the language from System/Language in Config.xml. Only zh-CN or
 * en-US is kept, and a missing file, a bad value or a load error leaves zh-CN.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace SOLRIFEN.Print
{
	internal static class Utility
	{
		#region Property
		public static readonly string AppPath;
		
		public static readonly string Language;
		
		public static readonly string XmlConfig;
		#endregion
		
		static Utility()
		{
			AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			
			Language = "zh-CN";

			XmlConfig = AppCombine("Config.xml");
			
			if(!File.Exists(XmlConfig)) return;
			
			try {
				XmlDocument doc = new XmlDocument();
				
				doc.Load(XmlConfig);
				
				XmlNode nodR = doc.SelectSingleNode("System/Language");
				
				if(nodR != null) { Language = nodR.InnerText.Trim(); }
				
				// The comparison ignores case, so "en-us" is kept as written, while "fr-FR"
				// becomes "zh-CN".
				if(Utility.StrCmp(Language,"zh-CN") != 0 &&
				   Utility.StrCmp(Language,"en-US") != 0) { Language = "zh-CN"; }
			} catch {
				Language = "zh-CN";
			}
		}
		
		public static void Msg(string s)
		{
			MessageBox.Show(s??"","Tip");
		}

		public static int StrCmp(string sa,string sb)
		{
			// Appending string.Empty turns null into "", so null compares equal to "". The true
			// argument makes the comparison ignore case.
			return String.Compare(sa+string.Empty, sb+string.Empty, true);
		}
		
		public static string StrTrim(string s)
		{
			return (string.Empty + s).Trim();
		}
		
		public static string StrTRIM(string s)
		{
			return (string.Empty+s).Trim().ToUpper();
		}
		
		public static string AppCombine(string sp)
		{
			return Path.Combine(AppPath,sp??"");
		}
	}
}
