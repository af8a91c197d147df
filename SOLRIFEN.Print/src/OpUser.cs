/*
 * Keeps a per-user working directory and seeds it with copies of four XML files (undo, redo, empty
 * and style) from the assembly directory. Assigning sWorkingPath trims the value, falls back to
 * AppPath when blank, and then calls MoveTo. MoveTo creates the directory and copies only the
 * files that are present beside the assembly but absent from the working directory. UserCombine
 * maps a key or file name to a path under the working directory.
 */
using System.IO;
using System.Collections.Generic;

namespace SOLRIFEN.Print
{
	public static class OpUser
	{
		#region Property
		private static string _sWorkingPath = Utility.AppPath;
		public static string sWorkingPath {
			get { return _sWorkingPath; }
			
			set {
				string s = Utility.StrTrim(value);
				
				// A null or blank value gives AppPath, and the MoveTo call that follows then
				// returns at once.
				_sWorkingPath = (s.Length == 0)?Utility.AppPath:s;
				
				MoveTo();
			}
		}
		#endregion
		
		#region LOCAL:{UNDO,REDO,EMPTY,STYLE} => HOME:{undo.xml,redo.xml,empty.xml,style.xml}
		private static readonly Dictionary<string,string> dicMvFiles = new Dictionary<string, string>() {
			{"UNDO","undo.xml"},
			{"REDO","redo.xml"},
			{"EMPTY","empty.xml"},
			{"STYLE","style.xml"}
		};
		#endregion
		
		static OpUser()
		{
			sWorkingPath = (sWorkingPath.Length == 0)?Utility.AppPath:sWorkingPath;
			
			MoveTo();
		}
		
		#region MoveTo()
		internal static void MoveTo()
		{
			// The comparison ignores case. When the working path is the assembly directory, source
			// and destination are the same, so nothing is copied.
			if(Utility.StrCmp(sWorkingPath,Utility.AppPath) == 0) return;
			 
			try {
				if(!Directory.Exists(sWorkingPath)) {
					Directory.CreateDirectory(sWorkingPath);
				}
			} catch {
				// If the directory cannot be created, no copies are attempted.
				return;
			}
		
			string sourceFile;
			string userFile;
			
			foreach(string sFile in dicMvFiles.Values) {
				userFile = UserCombine(sFile);
				
				try {
					if(File.Exists(userFile)) {
						//Do nothing if destinaton file is already exist.
						continue;
					}
					
					sourceFile = Utility.AppCombine(sFile);
					if(File.Exists(sourceFile)) {
						File.Copy(sourceFile,userFile);
					}
					
					if(File.Exists(userFile)) {
						try {
							// Resets the copied file's attributes, so for example a read-only flag
							// taken from the source is dropped.
							File.SetAttributes(userFile,FileAttributes.Normal);
						} catch { /*Do nothing*/ }
					}
				} catch { /*Do nothing*/ }
			}
		}
		#endregion
		
		#region UserCombine(string)
		internal static string UserCombine(string sFile)
		{
			// The lookup is made on the upper-cased name, so "undo" or "Undo" gives "undo.xml"
			// under the working path. Any other name, such as "undo.xml", is combined unchanged.
			if((sFile = Utility.StrTrim(sFile)).Length == 0) return "";
			
			string sStd = sFile.ToUpper();
			
			// UNDO REDO EMPTY STYLE
			// undo.xml redo.xml empty.xml style.xml
			
			if(dicMvFiles.ContainsKey(sStd)) {
				return Path.Combine(sWorkingPath,dicMvFiles[sStd]);
			} else {
				return Path.Combine(sWorkingPath,sFile);
			}
		}
		#endregion
	}
}
