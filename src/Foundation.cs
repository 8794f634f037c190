/*
 * Declares the shared vocabulary for a staged pipeline: a component type and error code enum, plus
 * interfaces for components that a Dispatcher enables step by step, that report errors, and that
 * push status to a monitor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class Foundation {
    public Foundation(){}

    public enum EComponentType
    {
        /// <summary>
        /// Numbering starts at zero and each later member is one higher, so ECOMPONENT_TYPE_FINISH
        /// is 8.
        /// </summary>
        ECOMPONENT_TYPE_DOWNLOADER=0,
        ECOMPONENT_TYPE_COMPARATOR,
        ECOMPONENT_TYPE_PATCHPARSER,
        ECOMPONENT_TYPE_EXECUTOR,
        ECOMPONENT_TYPE_DECRYPTION,
        ECOMPONENT_TYPE_ENCRYPTION,
        ECOMPONENT_TYPE_COMPRESS,
        ECOMPONENT_TYPE_DECOMPRESS,
        ECOMPONENT_TYPE_FINISH
    }

    public enum EErrorCode
    {
        /// <summary>
        /// OK is zero, the enum's default value, and the failure codes follow as 1 to 3.
        /// </summary>
        EERROR_CODE_OK=0,
        EERROR_CODE_PARSER_FILE_CHECKSUM_FAILED,
        EERROR_CODE_COMPARATOR_PATCHFILE_CHECKSUM_FAILED,
        EERROR_CODE_DOWNLOADER_FAILED
    }

    public interface IGComponent {
        EComponentType Type();
        /// <summary>
        /// Returns an enumerator, so the caller drives the enabling work one step per MoveNext
        /// call.
        /// </summary>
        IEnumerator Enable(Dispatcher disp);
        void Disable();
        bool IsError();
        EErrorCode GetError();
        void Monitor(Dispatcher disp, IMonitor notify);
    }

    public interface IMonitor {
        void NotifyStatus(EComponentType type, EErrorCode code, int param);
    }

    public interface INetModule {
        IEnumerator WaitingForDownloadComplete(Dispatcher disp);
    }
}
