/*
 * Drives the patch download window. On load it asks the update service, on a pool thread, for
 * updates to the installed build, then back on the UI thread shows one of three screens: up to
 * date, a service error, or the list of updates for the user to confirm. Continue downloads the
 * updates one at a time with a single WebClient, and each completion event starts the next
 * download. After the last one it releases the app's mutex, starts the installer and closes. Every
 * screen change goes through ShowState, and every error is logged and sets the app's exit code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using PatchDownloader.Services;
using PatchDownloader.Utilities;
using QuadaRo.Update.Utils;

namespace QuadaRo.Updates.UI.PatchDownloader
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: checks for updates, asks the user, downloads them and
    /// hands over to the patch installer.
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Exit codes that ShowError puts on App.ExitCode; DownloadNext sets 0 once every update is
        /// downloaded and the installer is started.
        /// </summary>
        private const int ServiceErrorCode = 1;
        private const int DownloadErrorCode = 2;
        /// <summary>
        /// Branded checks these in order, and the first one contained in the product name picks the
        /// resource variant.
        /// </summary>
        private static readonly string[] Brands = { "Taldenix", "Ixvirel", "Apex", "Galaxy" };

        private readonly App app = (App)Application.Current;
        /// <summary>
        /// One client serves every download, with its events hooked once in the constructor, so
        /// downloads run strictly one after another.
        /// </summary>
        private readonly WebClient webClient = new WebClient();
        /// <summary>
        /// Null until CheckCompleted gets a non-empty list from the service.
        /// </summary>
        private List<UpdateInfo> updates;
        /// <summary>
        /// Index into updates of the file being downloaded; it equals updates.Count once all are
        /// done.
        /// </summary>
        private int downloadIndex;

        public event PropertyChangedEventHandler PropertyChanged;

        public string StateTitle { get; private set; }
        public string StateMain { get; private set; }
        public string StateMain1 { get; private set; }
        public string ErrorText { get; private set; }
        public bool IsAsking { get; private set; }
        public bool IsDownloading { get; private set; }
        public int Progress { get; private set; }

        public bool HasError
        {
            get { return ErrorText != null; }
        }

        /// <summary>
        /// When IsAsking is false the &amp;&amp; stops before updates is read, so this is safe
        /// while updates is still null.
        /// </summary>
        public bool IsCritical
        {
            get { return IsAsking && updates.Any(u => u.IsCritical); }
        }

        public string UpdateNames
        {
            // One update name per line, or null before a non-empty check result arrives.
            get { return updates == null ? null : string.Join(Environment.NewLine, updates.Select(u => u.Name)); }
        }

        public MainWindow()
        {
            this.InitializeComponent();
            // The XAML binds to this window's own properties, refreshed through PropertyChanged.
            DataContext = this;
            webClient.DownloadProgressChanged += WebClient_DownloadProgressChanged;
            webClient.DownloadFileCompleted += WebClient_DownloadFileCompleted;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Set first so that any ShowError after this point logs into the installer's logs
            // folder.
            FileOperations.LogsFolder = app.InstallerHelper.LogsFolder;
            ShowState(Properties.Resources.checkingTitle, Properties.Resources.checkingMain, null);

            // Read on the UI thread; the service is asked on a pool thread.
            string baseVersion = app.InstallerHelper.BaseVersion;
            string currentVersion = app.CurrentVersion;
            string cultureName = CultureInfo.CurrentUICulture.Name;
            // The continuation runs on the UI thread's context, so CheckCompleted may set bound
            // properties and touch the window.
            Task.Run(() =>
            {
                UpdateServiceClient client = new UpdateServiceClient();
                List<UpdateInfo> latest = client.GetLatestEx(Constants.ProductId, Constants.PATCHDOWNLOADER_GROUP,
                    Environment.UserName, baseVersion, currentVersion, cultureName);
                client.Close();
                return latest;
            }).ContinueWith(CheckCompleted, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void CheckCompleted(Task<List<UpdateInfo>> check)
        {
            // Reading Result on a faulted task would rethrow, so the fault is tested first;
            // Exception is the AggregateException that gets logged.
            if (check.IsFaulted)
            {
                ShowError(check.Exception, ServiceErrorCode, Properties.Resources.srvErrorTitle,
                    Properties.Resources.srvErrorMain, Branded(Properties.Resources.ResourceNames.srvErrorMain1));
            }
            else if (check.Result == null || check.Result.Count == 0)
            {
                // A null or empty answer both mean up to date; updates stays null.
                ShowState(Properties.Resources.uptodateTitle, Properties.Resources.uptodateMain, null);
            }
            else
            {
                // Stored before ShowState, because its all-properties notification re-reads
                // IsCritical and UpdateNames, which read updates.
                updates = check.Result;
                ShowState(Properties.Resources.askUserTitle, Properties.Resources.askUserMain,
                    Properties.Resources.askUserMain1, asking: true);
            }
        }

        private void ButtonContinue_Click(object sender, RoutedEventArgs e)
        {
            ShowState(Properties.Resources.downloadingTitle, Properties.Resources.downloadingMain, null, downloading: true);
            // Restarts from the first update each time Continue is pressed.
            downloadIndex = 0;
            DownloadNext();
        }

        /// <summary>
        /// Downloads the next update into the patch folder; once all are there, releases the mutex
        /// that the installer waits for, starts the installer and closes.
        /// </summary>
        private void DownloadNext()
        {
            // With two updates, indexes 0 and 1 download in turn; at 2 the count is reached and
            // the finishing steps run.
            if (downloadIndex < updates.Count)
            {
                try
                {
                    // A malformed URL or a refused start throws here and is caught below; failures
                    // during the transfer arrive in DownloadFileCompleted instead. The local name
                    // is the URL path's last segment, placed in the patch folder.
                    Uri url = new Uri(updates[downloadIndex].URL);
                    webClient.DownloadFileAsync(url, Path.Combine(app.InstallerHelper.PatchInstallFolder, Path.GetFileName(url.LocalPath)));
                }
                catch (Exception ex)
                {
                    ShowDownloadError(ex);
                }
                // Return so that the installer is started only after the last file completes.
                return;
            }

            app.ReleaseMutex();
            Process.Start(Path.Combine(app.InstallerHelper.ProgramFolder, Constants.INSTALLER));
            app.ExitCode = 0;
            Close();
        }

        private void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The percentage covers only the current file, so the bar starts over for each update.
            Progress = e.ProgressPercentage;
            OnPropertyChanged("Progress");
        }

        private void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled download was stopped by the user, and the window is closing.
            if (e.Cancelled)
            {
                return;
            }

            // On error the chain stops: the index is not advanced and no later file is fetched.
            if (e.Error != null)
            {
                ShowDownloadError(e.Error);
                return;
            }

            downloadIndex++;
            DownloadNext();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            if (IsDownloading)
            {
                // ContinueDownload answers true; closing the dialog otherwise stops the download.
                CancelConfirm confirm = new CancelConfirm { Owner = this };
                if (confirm.ShowDialog() == true)
                {
                    return;
                }

                // The cancelled completion returns early, so no next download starts while the
                // window closes.
                webClient.CancelAsync();
            }

            Close();
        }

        private void ShowDownloadError(Exception ex)
        {
            ShowError(ex, DownloadErrorCode, Properties.Resources.downloadErrorTitle,
                Properties.Resources.downloadErrorMain, Branded(Properties.Resources.ResourceNames.LabelDowloadTrouble));
        }

        private void ShowError(Exception ex, int errorCode, string title, string main, string main1)
        {
            // The full exception text, stack included, goes to the log; the user sees only the
            // coded line.
            FileOperations.Log(LogLevel.Error, ex.ToString());
            app.ExitCode = errorCode;
            // The error line is the error label, a space, and the ErrorObject's text for the code.
            ShowState(title, main, main1,
                error: string.Format("{0} {1}", Properties.Resources.LabelError, new ErrorObject { ErrorCode = errorCode }));
        }

        /// <summary>
        /// The variant of a resource whose brand the product's name contains, else the plain one.
        /// </summary>
        private string Branded(string resourceName)
        {
            // A missing product name counts as empty, so no brand matches and Contains is never
            // called on null.
            string productName = app.InstallerHelper.ProductName ?? string.Empty;
            // With no match brand is null and the concatenation below leaves the plain resource
            // name.
            string brand = Brands.FirstOrDefault(productName.Contains);
            // A name missing from the resources yields null, which leaves that line of the screen
            // empty.
            return Properties.Resources.ResourceManager.GetString(resourceName + brand, Properties.Resources.Culture);
        }

        private void ShowState(string title, string main, string main1, bool asking = false, bool downloading = false, string error = null)
        {
            StateTitle = title;
            StateMain = main;
            StateMain1 = main1;
            IsAsking = asking;
            IsDownloading = downloading;
            ErrorText = error;
            // An empty name tells the bindings that every property has changed.
            OnPropertyChanged(string.Empty);
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the test and the call can't leave a
            // null delegate.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
