/*
 * Add-in entry point that wires the three synchronisation commands into the host UI. Start stores
 * the service manager and subscribes to the command bar manager's UILoaded event. The handler then
 * creates one instance of each command, registers them with the command manager and adds three
 * buttons under one SOLRIFEN menu. The instances are kept in static fields because the close and
 * send commands reach the start command's instance through them to remove it as a message filter.
 */
using Aveva.ApplicationFramework;
using Aveva.ApplicationFramework.Presentation;
using Aveva.ApplicationFramework.UiInterfaces;
using Aveva.Pdms.Document;
using Aveva.Pdms.Utilities.CommandLine;
using Aveva.Pdms.Utilities.Messaging;
using Aveva.Pdms.Utilities.SupportUI;
using log4net;
using System;
using US = Aveva.Pdms.Utilities.CommandLine;
using Aveva.Pdms.Draw;
using Aveva.Pdms.Geometry;
using Aveva.Pdms.PMLNet;
using Aveva.Pdms.Database;
using Aveva.Pdms.Shared;
using System.Windows.Forms;

namespace ShareMemory
{
    public class ShareMemory : IAddin
    {
        /// <summary>
        /// Guards the UILoaded handler so the commands and buttons are created once, even if the
        /// event fires again.
        /// </summary>
        private bool g_isStart = false;

        private static ServiceManager sManager;

        public static ShareMemoryCmd G_shareMemory;
        public static CloseShareMemoryCmd G_CloseShareMemory;
        public static ShareMemoryFromPDMSCmd G_SMToEzw;

        public string Description
        {
            get { return "SOLRIFEN.View.Synchronization!"; }
        }

        public string Name
        {
            get
            {
                return "SOLRIFENViewSynchronization";
            }
        }

        public void Start(ServiceManager serviceManager)
        {
            sManager = serviceManager;
            CommandBarManager barManager = (CommandBarManager)sManager.GetService(typeof(CommandBarManager));
            barManager.UILoaded += new EventHandler(BarManager_UiLoaded);
        }

        public void Stop()
        {
        }

        #region PDMS-Event

        private void BarManager_UiLoaded(object sender, EventArgs e)
        {

            if (!g_isStart)
            {
                G_shareMemory = new ShareMemoryCmd();
                G_CloseShareMemory = new CloseShareMemoryCmd();
                G_SMToEzw = new ShareMemoryFromPDMSCmd();


                CommandManager commandManager = (CommandManager)sManager.GetService(typeof(CommandManager));
                commandManager.Commands.Add(G_shareMemory);
                commandManager.Commands.Add(G_CloseShareMemory);
                commandManager.Commands.Add(G_SMToEzw);
                // All three calls use the same menu key, so the first creates the menu and the
                // next two add to it.
                sManager.CreateMenuAndBtn("SOLRIFEN_TOOL", "SOLRIFEN", "Sync_solrifenStartSM", "开启同步", G_shareMemory);

                sManager.CreateMenuAndBtn("SOLRIFEN_TOOL", "SOLRIFEN", "Sync_solrifenEndSM", "关闭同步", G_CloseShareMemory);
                sManager.CreateMenuAndBtn("SOLRIFEN_TOOL", "SOLRIFEN", "Sync_solrifenSendSM", "发送视点", G_SMToEzw);

                g_isStart = true;
            }
        }
        #endregion
    }
}
