using System;
using System.Runtime.ExceptionServices;

namespace ZenvoNia.Common
{
    /// <summary>
    /// 라이브러리 로그 : 처리기는 ZenvoNiaClient 가 등록 (AsyncWriteLog, AsyncException)
    /// </summary>
    public static class GalnevexDebug
    {
        public static Action<string, object[]> InfoLogHandler;
        public static Action<string, object[]> DebugLogHandler;
        public static Action<string, object[]> ErrorLogHandler;
        public static Action<Exception> ExceptionHandler;

        public static void DebugFormat(string format, params object[] args)
        {
            if (DebugLogHandler != null)
                DebugLogHandler(format, args);
        }

        public static void ErrorFormat(string format, params object[] args)
        {
            if (ErrorLogHandler != null)
                ErrorLogHandler(format, args);
        }

        /// <summary>
        /// 예외 전달 : 처리기가 없으면 그대로 던짐
        /// </summary>
        public static void Throw(Exception e)
        {
            if (ExceptionHandler != null)
                ExceptionHandler(e);
            else
                ExceptionDispatchInfo.Capture(e).Throw();
        }
    }
}
