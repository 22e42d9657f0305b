/*
 * Shows a modal window while an IBackgroundWork job runs on a BackgroundWorker thread, and closes
 * the window when the job ends. The work starts once the window has loaded. Its boolean result
 * becomes OperationCompletedSuccessfully, while an exception is shown in a message box and leaves
 * that property false. Closing is cancelled until the completed flag is set, so the window cannot
 * be dismissed before the job finishes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using TeltaTro.MelsaNex.Base;
using TeltaTro.MelsaNex.Controllers;
using Application = System.Windows.Application;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// For showing progress bar of a foreground job
    /// </summary>
    public partial class winSynchronizedProgressBar : WpfModalDialog
    {
        readonly BackgroundWorker _backgroundWorkerThread = new BackgroundWorker();
        readonly IBackgroundWork _iBackgroundWork;
        /// <summary>
        /// Set only in the completion handler. DoWork catches its own exceptions, so the handler
        /// runs whether or not the job threw.
        /// </summary>
        bool _backgroundProcessCompleted;

        public winSynchronizedProgressBar(IBackgroundWork iBackgroundWork) : base(iBackgroundWork)
        {
            InitializeComponent();
            _iBackgroundWork = iBackgroundWork;
            _backgroundWorkerThread.WorkerReportsProgress = false;
            _backgroundWorkerThread.WorkerSupportsCancellation = false;
            _backgroundWorkerThread.DoWork += BackgroundWorkerThreadDoWork;
            _backgroundWorkerThread.RunWorkerCompleted += BackgroundWorkerThreadRunWorkerCompleted;
        }

        private void winSynchronizedProgressBar_Loaded(object sender, RoutedEventArgs e)
        {
            _backgroundWorkerThread.RunWorkerAsync();
        }

        private void BackgroundWorkerThreadDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                OperationCompletedSuccessfully = _iBackgroundWork.DoWork();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        private void BackgroundWorkerThreadRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _backgroundProcessCompleted = true;
            // RunWorkerAsync was called from Loaded on the UI thread, so this handler runs there
            // and can call Close directly.
            Close();
        }

        private void winSynchronizedProgressBar__Closing(object sender, CancelEventArgs e)
        {
            if (!_backgroundProcessCompleted)
                e.Cancel = true;
        }

        public bool OperationCompletedSuccessfully { get; private set; }
    }
}
