using System;

namespace Obnotec.TISIS.Services.Recovery
{
    /// <summary>Opens the documents the recovery service restores.</summary>
    internal static class DocumentHandler
    {
        /// <summary>
        /// Opens the recovered copy as a document of the given type that saves to its original file
        /// (<see cref="MainViewModel.OpenRecoveryFile"/>).
        /// </summary>
        public static void OpenFile(MainViewModel _MainViewModel, string _RecoveryFileName, string _OriginalFileName, Type _DocumentType)
        {
            _MainViewModel.OpenRecoveryFile(_RecoveryFileName, _OriginalFileName, _DocumentType);
        }
    }
}
