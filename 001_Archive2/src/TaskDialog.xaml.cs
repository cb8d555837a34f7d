/*
 * Shows a window while a caller-supplied function runs on a BackgroundWorker, then closes itself
 * and exposes the function's return value or exception. The work starts when the TaskName text
 * block raises Loaded, which the XAML wires to DialogLoaded. The task receives the worker so it
 * can report progress, which the progress bar displays. Closing is refused while the worker is
 * busy.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Archive2 {
    /// <summary>
    /// Interaction logic for TaskDialog.xaml
    /// </summary>
    public partial class TaskDialog : Window {
        // functions take the argument and a background worker, return the result
        public delegate object RunnableTask(object aArgument, BackgroundWorker aWorker);

        /// <summary>
        /// Set only in RunWorkerCompleted; null if the task threw.
        /// </summary>
        private object TaskResult;
        private Exception TaskError;

        private BackgroundWorker Worker = new BackgroundWorker();
        private RunnableTask Task;
        private object TaskArgument;

        public TaskDialog(RunnableTask aTask, object aTaskArgument, string aTitle, string aNameOfTask, bool abIndeterminate) {
            InitializeComponent();

            Title = aTitle;
            TaskName.Text = aNameOfTask;
            TaskProgress.IsIndeterminate = abIndeterminate;
            Task = aTask;
            TaskArgument = aTaskArgument;
        } 
        public object Result {
            get { return TaskResult; }
        }

        public Exception Error {
            get { return TaskError; }
        }

        private void DialogLoaded(object aSender, RoutedEventArgs aArgs) {
            // Progress reports are enabled only for a determinate bar; a task calling
            // ReportProgress otherwise gets an InvalidOperationException from BackgroundWorker.
            Worker.WorkerReportsProgress = !TaskProgress.IsIndeterminate;

            Worker.DoWork += (aWorkerSender, aWorkerArgs) => {
                aWorkerArgs.Result = Task(aWorkerArgs.Argument, Worker);
            };

            Worker.ProgressChanged += (aWorkerSender, aWorkerArgs) => {
                TaskProgress.Value = aWorkerArgs.ProgressPercentage;
            };

            Worker.RunWorkerCompleted += (aWorkerSender, aWorkerArgs) => {
                // Reading Result when Error is set would throw, so the result is taken only on
                // success.
                if (aWorkerArgs.Error == null) {
                    TaskResult = aWorkerArgs.Result;
                }
                else {
                    TaskResult = null;
                }

                TaskError = aWorkerArgs.Error;

                Close();
            };

            Worker.RunWorkerAsync(TaskArgument);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs aArgs) {
            base.OnClosing(aArgs);

            // By the time RunWorkerCompleted runs, IsBusy is false, so the Close call made there
            // is allowed.
            aArgs.Cancel = Worker.IsBusy;
        }
    }
}
