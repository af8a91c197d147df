/*
 * Stops camera sync: it hides the stop button, shows the start button again and clears the static
 * flag. The ShareMemory worker then leaves its loop on its next pass and disposes its external
 * event.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace RevitShareMemory
{
    [Transaction(TransactionMode.Manual)]
    public class StopShareMemory : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            RadioButtonGroup ActiveRibbonItem = ShareMemory.GetRibbonItemByName(ShareMemory.GetRibbonPanelByName(commandData.Application.GetRibbonPanels(), "同步"), "TTTTT") as RadioButtonGroup;
            ShareMemory.GetToggleButtonByName(ActiveRibbonItem, "StopShareMemory").Visible = false;
            ShareMemory.GetToggleButtonByName(ActiveRibbonItem, "StartShareMem").Visible = true;
            ShareMemory.m_bStartSynchronization = false;
            return Result.Succeeded;
        }
    }
}
