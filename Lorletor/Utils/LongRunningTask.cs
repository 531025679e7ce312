using System.Xml.Serialization;

namespace Lorletor.Utils
{
    /// <summary>
    /// Defines a long running task that requires progress bars and log files.
    /// This class has defined interfaces to, in turn, provide the above tasks.
    /// This class sets up a functional GUI response.
    /// </summary>
    public abstract class LongRunningTask
    {

        /// <summary>I can be safely set to true at any point in time to cancel this task (provided the underlying task is written correctly.</summary>
        [XmlIgnore]
        public bool cancelled;
        /// <summary>The progress bars provider</summary>
        public IShowProgressBars progBar;
        /// <summary>The logfile provider</summary>
        public IHandleLogFiles logFileHandler;
        /// <summary>The stage messages provider</summary>
        public IDisplayStageMessages stageMessages;
        /// <summary>The popup messages provider</summary>
        public IDisplayPopupMessages popupMessages;

        /// <summary>A name that is descriptive of this task</summary>
        public abstract string JobName { get; }

        /// <summary>
        /// Begins the processing for this task.
        /// </summary>
        public abstract void Begin();

        /// <summary>
        /// Writes a log event.  Equivalent to "string.Format(x,y);logFileHandler.WriteLogEvent(z)".
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        protected void WriteLogEvent(string format, params object[] args)
        {
            // Every helper here skips silently when its provider is null, so a task can run with
            // any mix of progress, log, stage and popup providers, or none at all.
            if (logFileHandler != null) logFileHandler.WriteLogEvent(format, args);
        }

        /// <summary>
        /// Begins a new processing stage.  Equiavlent to stagemessages.NewStage(stage)
        /// </summary>
        /// <param name="stage"></param>
        protected void NewStage(string stage) { if (stageMessages != null) stageMessages.NewStage(stage); }

        /// <summary>
        /// Updates the current stage message. Equivalent to stagemessages.UpdateStage(stage)
        /// </summary>
        /// <param name="stage"></param>
        protected void UpdateStage(string stage) { if (stageMessages != null) stageMessages.UpdateStage(stage); }

        /// <summary>
        /// Adds a new progress bar.  Equivalent to progBar.AddProgressBar(steps)
        /// </summary>
        /// <param name="steps"></param>
        protected void AddProgressBar(int steps) { if (progBar != null) progBar.AddProgressBar(steps); }

        /// <summary>
        /// Denotes progress has been made.  Equivalent to progBar.ProgressMade(step)
        /// </summary>
        /// <param name="step"></param>
        protected void ProgressMade(int step) { if (progBar != null) progBar.ProgressMade(step); }

        /// <summary>
        /// Denotes a unit of progress has been made. Equivalent to progBar.ProgressTick()
        /// </summary>
        protected void ProgressTick() { if (progBar != null) progBar.ProgressTick(); }

        /// <summary>
        /// Sends a message to the popup user interface. Equivalent to popupMessages.PopupMessage(m,c).
        /// </summary>
        /// <param name="m"></param>
        /// <param name="c"></param>
        protected void PopupMessage(string m, string c) { if (popupMessages != null) popupMessages.PopupMessage(m, c); }
    }
}
