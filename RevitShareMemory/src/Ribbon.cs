/*
 * Sets up the add-in when Revit starts. It adds a ribbon panel holding a radio group with a start
 * and a stop toggle button, then builds a lookup from lower-cased file names to full paths under
 * the texture library folder found in the registry. The buttons run the ShareMemory and
 * StopShareMemory commands by class name. Only the start button shows at first, and those commands
 * swap which one is visible. materialFolder and name2FullPaths are static, and name2FullPaths is
 * filled once here.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;
using Microsoft.Win32;



namespace RevitShareMemory
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual), Journaling(JournalingMode.NoCommandData)]
    public class Ribbon : IExternalApplication 
    {
        /// <summary>
        /// Folder named Material beside the add-in assembly; the trailing backslash lets a file
        /// name be appended directly.
        /// </summary>
        public static string materialFolder = Path.GetDirectoryName(typeof(Ribbon).Assembly.Location) + "\\Material\\";

     

        /// <summary>
        /// Returns the LibraryPaths value of the first key in array order that exists and has that
        /// value, so earlier entries win; returns null when none does.
        /// </summary>
        public string getTextureDir()
        {
            string[] subDirs = new string[]{
                @"SOFTWARE\Wow6432Node\Autodesk\ADSKTextureLibraryNew\1\2023",
                @"SOFTWARE\Wow6432Node\Autodesk\ADSKTextureLibraryNew\1\2022",
                @"SOFTWARE\Wow6432Node\Autodesk\ADSKTextureLibraryNew\1\2021",
                @"SOFTWARE\Wow6432Node\Autodesk\ADSKTextureLibraryNew\1\2020",
                @"SOFTWARE\Wow6432Node\Autodesk\ADSKTextureLibrary\1"
            };
            RegistryKey rk;
            for (int i = 0; i < subDirs.Length; i++)
            {
                rk = Registry.LocalMachine.OpenSubKey(subDirs[i]);
                if (rk != null)
                {
                    object o = rk.GetValue("LibraryPaths");
                    // The key is closed before the null check, so it is released on both paths.
                    rk.Close();
                    if (o != null)
                        return o.ToString();
                  
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a lower-cased file name, such as wood.jpg for a file Wood.JPG, to its full path;
        /// when several folders hold the same name, only the first file enumerated is kept.
        /// </summary>
        static public Dictionary<string, string> name2FullPaths = new Dictionary<string, string>();

        public Result OnShutdown(UIControlledApplication application) { return Result.Succeeded; }

        public Result OnStartup(UIControlledApplication application)
        {
           
            CreateRibbonSamplePanel(application);
            // A null directory leaves the map empty.
            initName2FullPath(getTextureDir());
            return Result.Succeeded;
        }

        private void CreateRibbonSamplePanel(UIControlledApplication application)
        {
            RibbonPanel panel = application.CreateRibbonPanel("同步");
            string m_strExecutingFile = this.GetType().Assembly.Location;
            // Icons are looked up one folder above the assembly's folder, in Resource\icons.
            string icoPath = Path.GetDirectoryName(m_strExecutingFile) + "\\..\\Resource\\icons\\";


            // ShareMemory and StopShareMemory look up this group name and both button names again,
            // so they must match exactly.
            RadioButtonGroupData groupData = new RadioButtonGroupData("TTTTT");
            RadioButtonGroup group = panel.AddItem(groupData) as RadioButtonGroup;


            // The last argument is the full class name of the command this button runs.
            ToggleButtonData buttondata1 = new ToggleButtonData("StartShareMem", "绝对同步", m_strExecutingFile, "RevitShareMemory.ShareMemory");
            ToggleButton startButton = group.AddItem(buttondata1) as ToggleButton;
            BitmapImage bi1 = new BitmapImage(new Uri(Path.Combine(icoPath, "Revit2wlkx.png"), UriKind.Absolute));
            startButton.LargeImage = bi1;

            ToggleButtonData buttondata2 = new ToggleButtonData("StopShareMemory", "同步停止", m_strExecutingFile, "RevitShareMemory.StopShareMemory");
            ToggleButton endButton = group.AddItem(buttondata2) as ToggleButton;
            BitmapImage bi2 = new BitmapImage(new Uri(Path.Combine(icoPath, "Revit2wlkx.png"), UriKind.Absolute));
            endButton.LargeImage = bi2;
            endButton.Visible = false;//初始不显示
        }

        private void initName2FullPath(string dir)
        {
            if (dir == null)
                return;
            // Searches every subfolder, not just the top one.
            string[] tFiles = System.IO.Directory.GetFiles(dir, "*.*", System.IO.SearchOption.AllDirectories);
            foreach (string path in tFiles)
            {
                String name = Path.GetFileName(path);
                name = name.ToLower();
                if (!name2FullPaths.ContainsKey(name))
                { name2FullPaths.Add(name,path); }               
            }
        }
    }

}
