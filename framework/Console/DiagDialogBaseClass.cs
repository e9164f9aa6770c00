using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Base of the console's diagnostic dialogs. While the dialog is open it polls the instrument:
    /// GetStatusAndData off the UI thread, then realtimeThread_DisplayStatusDataEvent on it with
    /// the status (a Queue whose first item is the status XML). StartStopButton starts the
    /// diagnostic (Start) and stops it (InstrumentAbort). A run is the dialog's own while the status
    /// State is Running and its Function is FunctionName; while it runs, RuntimeCounter counts its
    /// minutes. When it ends without a stop, the base calls GetResults, then DisplayResults.
    /// </summary>
    public class DiagDialogBaseClass : Form, ISupportInitialize
    {
        private const int PollMilliseconds = 500;

        /// <summary>
        /// Start refuses, with a message, while the instrument is not idle.
        /// </summary>
        protected bool shouldShowErrorOnStartCommandIfStatusIsNotIdle = true;

        /// <summary>
        /// An instrument in error at the first status is reported and reset (InstrumentAbort).
        /// </summary>
        protected bool shouldShowErrorOnInitializationAndAttemptInstrumentResetIfStatusIsError = true;

        /// <summary>
        /// The start/stop button stays disabled for a moment after each click.
        /// </summary>
        protected bool shouldUseStartStopButtonEnableTimer = true;

        private Button startStopButton;
        private readonly System.Windows.Forms.Timer enableTimer = new System.Windows.Forms.Timer();
        private readonly AutoResetEvent pollWake = new AutoResetEvent(false);
        private volatile bool polling;
        private bool firstStatus = true;
        private bool runRequested;
        private bool runSeen;
        private bool aborted;
        private DateTime runStart;
        private string lastState;

        public DiagDialogBaseClass()
        {
            enableTimer.Interval = 2000;
            enableTimer.Tick += (sender, e) => { enableTimer.Stop(); startStopButton.Enabled = true; };
        }

        #region Properties

        /// <summary>
        /// Text of the status Function while the diagnostic runs.
        /// </summary>
        public string FunctionName { get; set; }

        /// <summary>
        /// Name of the diagnostic in the system log.
        /// </summary>
        public string FunctionNameToLog { get; set; }

        /// <summary>
        /// Name of the instrument in the system log.
        /// </summary>
        public string InstrIdentifier { get; set; }

        public Talrelor.Controls.CounterControl RuntimeCounter { get; set; }

        public string StartText { get; protected set; } = "Start";

        public string StopText { get; protected set; } = "Stop";

        /// <summary>
        /// The button that starts the diagnostic, and stops it while it shows StopText.
        /// </summary>
        public Button StartStopButton
        {
            get { return startStopButton; }
            set
            {
                if (startStopButton != null)
                {
                    startStopButton.Click -= StartStopButton_Click;
                }
                startStopButton = value;
                if (startStopButton != null)
                {
                    startStopButton.Click += StartStopButton_Click;
                }
            }
        }

        #endregion

        #region Overridables

        protected virtual bool Start()
        {
            return false;
        }

        protected virtual void InstrumentAbort()
        {
        }

        protected virtual Queue GetStatusAndData()
        {
            return null;
        }

        protected virtual void GetResults(out string resultsXml, out bool xmlResults)
        {
            resultsXml = null;
            xmlResults = false;
        }

        protected virtual void DisplayResults(XmlNode resultsRoot)
        {
        }

        protected virtual void ClearResults()
        {
        }

        /// <summary>
        /// Called on each status while the diagnostic runs.
        /// </summary>
        protected virtual void AdditionalStatusUpdateRunning(XmlNode statusRoot)
        {
        }

        protected virtual void OnDiagStarted()
        {
        }

        protected virtual void OnDiagStopped()
        {
        }

        /// <summary>
        /// Called after DisplayResults.
        /// </summary>
        protected virtual void OnDiagResultsAvailable()
        {
        }

        /// <summary>
        /// The dialog is being closed: the polling stops.
        /// </summary>
        protected virtual void OnCloseClicked()
        {
            polling = false;
            pollWake.Set();
        }

        /// <summary>
        /// Follows the diagnostic in one status (on the UI thread).
        /// </summary>
        protected virtual void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                Queue statusAndData = oStatusXml as Queue;
                if (statusAndData == null || statusAndData.Count == 0 || statusAndData.Peek() == null)
                {
                    return;
                }
                XmlDocument status = new XmlDocument();
                status.LoadXml((string)statusAndData.Peek());
                XmlNode root = status.DocumentElement;
                lastState = root["State"].InnerText;
                if (firstStatus)
                {
                    firstStatus = false;
                    if (shouldShowErrorOnInitializationAndAttemptInstrumentResetIfStatusIsError && lastState == StateText("SystemStateError_5"))
                    {
                        MessageBox.Show(this, "The instrument is in error. It will be reset.", Text);
                        InstrumentAbort();
                    }
                }

                bool running = lastState == StateText("SystemStateRunning_4") && root["Function"] != null && root["Function"].InnerText == FunctionName;
                if (running && runRequested && !runSeen)
                {
                    runSeen = true;
                    runStart = DateTime.Now;
                    OnDiagStarted();
                }
                if (runSeen && running)
                {
                    if (RuntimeCounter != null)
                    {
                        RuntimeCounter.Value = (DateTime.Now - runStart).TotalMinutes;
                    }
                    AdditionalStatusUpdateRunning(root);
                }
                else if (runSeen)
                {
                    RunEnded();
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        #endregion

        private static string StateText(string member)
        {
            return AcquityResources.GetICSEnumeration("tSystemState", member);
        }

        /// <summary>
        /// The run has ended, or was stopped: the button starts again, and the results of a run
        /// that was not stopped are shown.
        /// </summary>
        private void RunEnded()
        {
            runSeen = false;
            runRequested = false;
            OnDiagStopped();
            startStopButton.Text = StartText;
            startStopButton.Enabled = true;
            if (aborted)
            {
                return;
            }
            string resultsXml;
            bool xmlResults;
            GetResults(out resultsXml, out xmlResults);
            if (xmlResults && !string.IsNullOrEmpty(resultsXml))
            {
                XmlDocument results = new XmlDocument();
                results.LoadXml(resultsXml);
                DisplayResults(results.DocumentElement);
                OnDiagResultsAvailable();
            }
        }

        private void StartStopButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (startStopButton.Text == StopText)
                {
                    InstrumentAbort();
                    aborted = true;
                    ClearResults();
                    RunEnded();
                }
                else if (shouldShowErrorOnStartCommandIfStatusIsNotIdle && lastState != StateText("SystemStateIdle_1"))
                {
                    MessageBox.Show(this, "The instrument is not idle.", Text);
                    return;
                }
                else if (Start())
                {
                    aborted = false;
                    runRequested = true;
                    startStopButton.Text = StopText;
                }
                if (shouldUseStartStopButtonEnableTimer)
                {
                    startStopButton.Enabled = false;
                    enableTimer.Start();
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        #region Polling

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            polling = true;
            Thread poll = new Thread(Poll);
            poll.IsBackground = true;
            poll.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            polling = false;
            pollWake.Set();
            enableTimer.Stop();
            base.OnFormClosed(e);
        }

        private void Poll()
        {
            while (polling)
            {
                try
                {
                    Queue statusAndData = GetStatusAndData();
                    if (statusAndData != null && polling)
                    {
                        Invoke(new Action<object>(realtimeThread_DisplayStatusDataEvent), statusAndData);
                    }
                }
                catch (Exception e)
                {
                    if (!polling || IsDisposed)
                    {
                        return;
                    }
                    TraceLog.WriteException(e);
                }
                pollWake.WaitOne(PollMilliseconds);
            }
        }

        #endregion

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
