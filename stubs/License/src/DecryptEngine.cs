// Stand-in for the licence client SOLRIFEN.License.Get (not available): it always refuses, there is no key.
using System;

namespace SOLRIFEN.License.Get
{
    public enum LicenseResult
    {
        Success = 0,
        NoLicense = 1
    }

    public enum LicenseMode
    {
        Single,
        Network
    }

    public enum LicenseType
    {
        Trial,
        Runtime,
        Rent
    }

    public class ActionEventArgs : EventArgs
    {
        public ActionEventArgs(string errMessage)
        {
            ErrMessage = errMessage;
        }

        public string ErrMessage { get; private set; }
    }

    public delegate void ActionEventHandler(object sender, ActionEventArgs e);

    public class ExceptionInfo
    {
        public string Description { get; internal set; } = "";
    }

    public class DecryptEngine
    {
        // Raised by the real client on engine errors; the refusal below is reported through GetLicense only.
#pragma warning disable CS0067
        public event ActionEventHandler Action;
#pragma warning restore CS0067

        public string ProductName { get; set; } = "";
        public string ProductVersion { get; set; } = "";
        public ExceptionInfo ExceptionInfo { get; } = new ExceptionInfo();
        public LicenseMode LicenseMode { get; private set; }
        public LicenseType LicenseType { get; private set; }
        public string UserName { get; private set; } = "";
        public DateTime LicenseExpiredDate { get; private set; } = DateTime.MinValue;
        public DateTime SubExpiredDate { get; private set; } = DateTime.MinValue;

        public void Initialize()
        {
            ExceptionInfo.Description = "";
        }

        public void UnInitialize()
        {
        }

        /// <summary>No licence can be had here: every request is refused.</summary>
        public LicenseResult GetLicense()
        {
            ExceptionInfo.Description = "No licence for " + ProductName + " " + ProductVersion + ".";
            return LicenseResult.NoLicense;
        }
    }
}
