using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Progress of an upload or download. Progress is the percentage the sender reports.
    /// </summary>
    public class TransferProgressChangedEventArgs : EventArgs
    {
        public TransferProgressChangedEventArgs(ulong bytesTransferred, ulong totalBytesToTransfer, int progress, TransferStage stage)
        {
            BytesTransferred = bytesTransferred;
            TotalBytesToTransfer = totalBytesToTransfer;
            Progress = progress;
            Stage = stage;
        }

        public ulong BytesTransferred { get; }
        public ulong TotalBytesToTransfer { get; }
        public int Progress { get; }
        public TransferStage Stage { get; }
    }
}
