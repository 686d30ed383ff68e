/*
 * Records an unhandled exception as a stored crash flag, a short exception summary and a log file
 * appended to crash_log.txt. A later call to ShowCrashReportIfAvailable reads that state and asks
 * the user whether to share, keep or delete the report. Sending the report, or choosing to delete
 * it, ends in ClearCrashReport, which resets the flag and summary and removes the file. Choosing
 * Later, or declining deletion after sending, leaves everything in place for the next call.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Storage;
using Renrebex.Sharing;
using Renrebex.XAML;
using Renrebex.FunNetworks.Grid;
using Renrebex.TalkingFriends;

namespace Renrebex.Core
{
    public static class CrashReports
    {
        private const string TAG = "CrashReports";

        private const string CRASH_LOG_FILENAME = "crash_log.txt";

        /// <summary>
        /// Stays true until ClearCrashReport runs, so choosing Later or keeping the report makes
        /// the prompt appear again on the next call.
        /// </summary>
        private static readonly IsolatedStorageProperty<Boolean> applicationCrashed = new IsolatedStorageProperty<Boolean>("applicationCrashed", false);
        /// <summary>
        /// Short text built by OnUnhandledException, capped at 300 characters, and shown in the
        /// crash dialog in devel and prod builds.
        /// </summary>
        private static readonly IsolatedStorageProperty<string> lastExceptionInfo = new IsolatedStorageProperty<string>("lastExceptionInfo", String.Empty);

        public static bool ApplicationCrashed
        {
            get
            {
                return applicationCrashed.Value;
            }
            private set
            {
                applicationCrashed.Value = value;
            }
        }

        public static async Task ShowCrashReportIfAvailable()
        {
            bool hasCrashLogEmail = !String.IsNullOrEmpty(GridManager.Instance.CrashLogEmailAddress);

            // The prompt appears only after a crash, and then only in release builds that have a
            // crash-log email address from GridManager, or in non-release builds with stack-trace
            // mode on.
            if (ApplicationCrashed && ((TalkingFriendsSettings.IsRelease && hasCrashLogEmail) || (!TalkingFriendsSettings.IsRelease && TalkingFriendsApplicationSettings.IsStackTraceMode)))
            {
                String crashLogInfoTxt = String.Empty;
                // Show the last exception info 
                if (TalkingFriendsSettings.IsDevel || TalkingFriendsSettings.IsProd)
                {
                    // Two newlines separate the summary from the dialog text; the 300 cap counts
                    // them, so at most 298 characters of the summary are shown.
                    crashLogInfoTxt = Environment.NewLine + Environment.NewLine + lastExceptionInfo.Value;
                    if (crashLogInfoTxt.Length > 300)
                    {
                        crashLogInfoTxt = crashLogInfoTxt.Substring(0, 300);
                    }
                }

                var crashLogFile = await StorageManager.Current.LocalFolder.CheckExistsAsync(CRASH_LOG_FILENAME);
                var isCrashLogFile = (ExistenceCheck.FileExists == crashLogFile) ? true : false;

                // Without the log file there is nothing to share, so the user is only told and the
                // crash state is cleared.
                if (!isCrashLogFile)
                {
                    await SystemDialog.ShowAsync(
                       "Application Crashed",
                        "Application closed unexpectedly.\nUnfortunately the crash report was not saved. "
                        + crashLogInfoTxt, "OK");
                    await ClearCrashReport();
                    return;
                }

                // The returned value is the index of the pressed button: 0 Send, 1 Later, 2 No,
                // Delete.
                int result = await SystemDialog.ShowAsync(
                    "Application Crashed",
                    "Application closed unexpectedly.\nSend crash report? "
                    + crashLogInfoTxt,
                    "Send", "Later", "No, Delete");

                switch (result)
                {

                    // Send
                    case 0:
                        {
                            int deleteChoice;
                            // Each pass rebuilds the message and shares the file again; the loop
                            // repeats only when Resend, index 2, is chosen in the follow-up
                            // dialog.
                            do
                            {
                                var appName = AppManager.AppContext.AppData.ApplicationId;
                                var appVersion = AppManager.AppContext.AppData.ApplicationVersion;
                                var sb = new StringBuilder();
                                sb.AppendLine("== Auto Generated Technical Details ==");
                                sb.AppendLine("AppName: " + appName);
                                sb.AppendLine("AppVersion: " + appVersion);
                                sb.AppendLine("DeviceManufacturer: " + DeviceManager.Current.DeviceManufacturer);
                                sb.AppendLine("DeviceModel: " + DeviceManager.Current.DeviceModel);
                                sb.AppendLine("DeviceOSVer: " + DeviceManager.Current.OSVersion.ToString());
                                sb.AppendLine("== == ==");
                                sb.AppendLine();
                                var emailContent = sb.ToString();

                                var osInfo = String.Format("{0} 8.1 ({1})", DeviceManager.Current.OSType.ToString(), DeviceManager.Current.OSVersion.ToString());

                                // The shared file is fetched through Windows.Storage directly,
                                // unlike the StorageManager calls used elsewhere here.
                                var localFolder = Windows.Storage.ApplicationData.Current.LocalFolder;
                                var file = await localFolder.GetFileAsync(CRASH_LOG_FILENAME);
                                // The subject combines the app id, version and OS text; the body
                                // starts with the technical details block followed by a prompt for
                                // the user's own description.
                                await SharingHelper.ShareFile(file, appName + " " + appVersion + " " + osInfo, emailContent + "Write your description");

                                // Ask whether to delete the file after sharing
                                deleteChoice = await SystemDialog.ShowAsync(
                                    "Delete Crash Report",
                                    "Delete crash report?",
                                    "Yes", "No", "Resend");

                                // Only Yes deletes; No leaves the file and flag in place, so the
                                // report is offered again on a later call.
                                if (0 == deleteChoice)
                                {
                                    await ClearCrashReport();
                                }
                            }
                            // Resend
                            while (2 == deleteChoice);
                            break;
                        }
                    // Later
                    case 1:
                        {
                            // Do nothing
                            break;
                        }
                    // No, Delete
                    case 2:
                        {
                            await ClearCrashReport();
                            break;
                        }
                }
            }
        }

        public static void OnUnhandledException(Exception e)
        {
            // Set before any logging, so the crash is still recorded if writing the log fails
            // below.
            ApplicationCrashed = true;

            // Only one level is unwrapped: the direct inner exception replaces the outer one for
            // logging and for the summary.
            if (e != null && e.InnerException != null)
            {
                e = e.InnerException;
            }

            try
            {
                if (e != null)
                {
                    Logger.ErrorT(TAG, e, e.Message);
                }
                else
                {
                    Logger.ErrorT(TAG, "There was an unhandled exception but the exception object is null.");
                }

                SaveCrashReport();
            }
            catch (Exception ee)
            {
                // Play it safe and just log the exception.
                try
                {
                    Logger.ErrorT(TAG, ee, "Exception when trying to log the unhandled exception and save the log file.");
                    // After logging the secondary exception, saving is tried once more; a further
                    // failure is swallowed so the handler can still go on to cleanup.
                    SaveCrashReport();
                }
                catch
                {
                }
            }

            // Make sure we close and clean up all IO connections before the app terminates.
            try
            {
                Logger.Cleanup();
            }
            catch
            {
            }

            // Save the last exception info
            if (e == null)
            {
                lastExceptionInfo.Value = "Unhandled exception was null.";
                return;
            }
            // Example: message "Boom" and stack "   at A.B()\n   at C.D()" give "Boom\nat
            // A.B()\n...\nat C.D()". The first frame runs from the first "at " to the next
            // newline, and the last frame from the last "at " to the end.
            string exceptionInfo = e.Message + "\n";
            string stackTrace = e.StackTrace;
            // With a long message this cap can cut off the newline appended above.
            if (exceptionInfo.Length > 150)
            {
                exceptionInfo = exceptionInfo.Substring(0, 150);
            }
            if (stackTrace != null)
            {
                int firstStackTraceLinebreakIndex = stackTrace.IndexOf("at ");
                if (firstStackTraceLinebreakIndex > -1)
                {
                    int secondStackTraceLinebreakIndex = stackTrace.IndexOf("\n", firstStackTraceLinebreakIndex);
                    if (secondStackTraceLinebreakIndex > -1)
                    {
                        string codeFileAndLine = stackTrace.Substring(firstStackTraceLinebreakIndex, secondStackTraceLinebreakIndex - firstStackTraceLinebreakIndex);
                        exceptionInfo += codeFileAndLine;
                        int lastStackTraceLinebreakIndex = stackTrace.LastIndexOf("at ");
                        if (lastStackTraceLinebreakIndex > -1)
                        {
                            string exceptionCaller = stackTrace.Substring(lastStackTraceLinebreakIndex);
                            exceptionInfo += "\n...\n" + exceptionCaller;
                        }
                    }
                }
            }
            
            // The final cap keeps the stored summary within 300 characters, however long the
            // frames are.
            if (exceptionInfo.Length > 300)
            {
                exceptionInfo = exceptionInfo.Substring(0, 300);
            }
            lastExceptionInfo.Value = exceptionInfo;
        }

        private static void SaveCrashReport()
        {
            // Save log file from current session
            var file = StorageManager.Current.LocalFolder.CreateFileAsync(CRASH_LOG_FILENAME, CreationCollisionOption.OpenIfExists);

            // Waits on .Result because this method and its caller are both synchronous.
            var fileStream = file.Result.OpenAsync(Renrebex.WinUtils.Storage.FileAccess.ReadAndWrite);

            var streamWriter = new System.IO.StreamWriter(fileStream.Result);

            streamWriter.BaseStream.Seek(0, System.IO.SeekOrigin.End);

            streamWriter.Write(Logger.GetCrashLog(false));
            streamWriter.Flush();
            streamWriter.Dispose();
        }

        private static async Task<string> GetCrashReport()
        {
            // Reads the whole crash log as text; GetFileAsync is called without an existence
            // check, so the file must already exist.
            string text = String.Empty;
            var file = await StorageManager.Current.LocalFolder.GetFileAsync(CRASH_LOG_FILENAME);
            using (var stream = await file.OpenAsync(Renrebex.WinUtils.Storage.FileAccess.Read))
            using (var reader = new System.IO.StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }
            return text;
        }

        private static async Task ClearCrashReport()
        {
            // The flag and summary are reset before the file is touched, so they are cleared even
            // if the existence check or the delete fails.
            CrashReports.ApplicationCrashed = false;
            lastExceptionInfo.Value = String.Empty;

            var crashLogFile = await StorageManager.Current.LocalFolder.CheckExistsAsync(CRASH_LOG_FILENAME);
            var isCrashLogFile = (ExistenceCheck.FileExists == crashLogFile) ? true : false;

            if (isCrashLogFile)
            {
                IFile file = await StorageManager.Current.LocalFolder.GetFileAsync(CRASH_LOG_FILENAME);
                await file.DeleteAsync();
            }
        }
    }
}
