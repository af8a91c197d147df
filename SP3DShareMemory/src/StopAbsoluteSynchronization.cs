/*
 * Pauses the polling in AbsoluteSynchronization by clearing its shared static flag; the polling
 * thread keeps running.
 */
using Ingr.SP3D.Common.Client;

namespace SP3DShareMemory
{
    public class StopAbsoluteSynchronization : BaseGraphicCommand
    {
        public override void OnStart(int commandID, object argument)
        {
            AbsoluteSynchronization.m_bStartSynchronization = false;
        }
    }
}
