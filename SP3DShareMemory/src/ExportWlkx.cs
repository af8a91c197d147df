using System;
using Ingr.SP3D.Common.Client;
using Ingr.SP3D.Common.Middle;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using Microsoft.Win32;


namespace SP3DShareMemory
{
    /// <summary>
    /// Class which inherits from Ingr.SP3D.Common.Client.BaseGraphicCommand.This class allows SmartPlant 3D
    /// to directly export the 3D environment to .wlkx file which can be visualized.
    /// <para>N.B. It extends BaseGraphicCommand as described in "SP3D_API_SDK_Commands.htm" of Ingr SP3D API.</para>
    /// </summary>
    public class ExportWlkx : BaseGraphicCommand
    {
        /// <summary>
        /// Call Execute method which starts the export tool ExptWlk.exe.
        /// </summary>
        /// <param name="commandID"></param>
        /// <param name="argument"></param>
        public override void OnStart(int commandID, object argument)
        {
            Execute();
        }
        
        /// <summary>
        /// Execute the 3D scene conversion: locate the folder where the eZWalker Review has been installed
        /// through the registry and start the ExptWlk.exe export tool found there, asking for elevation
        /// when the current user is not an administrator.
        /// </summary>
        public void Execute()
        {
            string appName = "eZWalker Review";
            string filePath = String.Empty;
            string valueName = string.Empty;
            string SubKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";

            RegistryKey localMachineKey = Registry.LocalMachine;
            // Reads the default value of the App Paths key; if the key is absent SubKeyData is
            // null and the next line throws.
            RegistryKey SubKeyData = localMachineKey.OpenSubKey(SubKey + appName, false);
            object pathValue = SubKeyData.GetValue(valueName);
            RegistryValueKind valueKind = SubKeyData.GetValueKind(valueName);
            SubKeyData.Close();
            if (valueKind == RegistryValueKind.String)
            {
                filePath = pathValue.ToString();
            }
            // Strips the executable name to leave its folder; throws if the value has no
            // backslash.
            filePath = filePath.Substring(0, filePath.LastIndexOf("\\"));
            string path = Path.Combine(filePath, "wlkplugins\\sp3d\\ExptWlk.exe");
            
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            // Administrators start the tool directly with its folder as working directory; others
            // use the "runas" verb, which asks for elevation.
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                ProcessStartInfo processRunStandard = new ProcessStartInfo(path);
                processRunStandard.WorkingDirectory = Path.GetDirectoryName(path);
                Process.Start(processRunStandard);
            }
            else
            {
                ProcessStartInfo processAdmin = new ProcessStartInfo();
                processAdmin.FileName = path;
                processAdmin.Verb = "runas";
                Process.Start(processAdmin);
            }
        }
    }
}
