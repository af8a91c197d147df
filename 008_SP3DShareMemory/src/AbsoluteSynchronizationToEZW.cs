using Ingr.SP3D.Common.Client;
using Ingr.SP3D.Common.Middle;

namespace SP3DShareMemory
{
    /// <summary>
    /// Command with no action.
    /// </summary>
    public class AbsoluteSynchronizationToEZW : BaseGraphicCommand
    {
        public override void OnStart(int commandID, object argument)
        {
        }
    }
}
