using System;
using System.Threading;
using System.Windows.Forms;

namespace Seltano.Tools.Elric.Classes
{
   /// <summary>
   /// A wrapper around an IConverter which runs the IConverter interface methods in a background thread.
   /// </summary>
   public class ConverterThread : IDisposable
   {
      /// <summary>
      /// The background thread.
      /// </summary>
      private Thread workerThread;

      /// <summary>
      /// The active IConverter - null when the background thread is idle.
      /// </summary>
      private IConverter converter;

      /// <summary>
      /// When a dispose call is made, we need to wait for the thread to exit. This bool flags that it needs to exit
      /// once it finishes it's current process.
      /// </summary>
      private bool abortThread;

      /// <summary>
      /// Required as we implement IDisposable - disposed flags whether this object has been disposed.
      /// </summary>
      private bool disposed;

      /// <summary>
      /// Event used by our thread to monitor when an IConverter becomes available.
      /// </summary>
      private ManualResetEventSlim workEvent = new ManualResetEventSlim();

      /// <summary>
      /// Simple lock to handle protected data.
      /// </summary>
      private object dataLock = new object();

      /// <summary>
      /// Create our ConverterThread and start the backgroud thread.
      /// </summary>
      public ConverterThread()
      {
         // The worker starts at construction and blocks on workEvent until Process or KillThread
         // sets it, so one thread serves every batch for the lifetime of this object.
         workerThread = new Thread(new ThreadStart(DoWork));
         workerThread.Start();
      }

      /// <summary>
      /// Start a converter process. This will release our workerThread for this IConverter.
      /// </summary>
      /// <param name="aConverter">IConverter to process.</param>
      public void Process(IConverter aConverter)
      {
         // The above design only allows us to process a single IConverter at a given time.
         if (converter != null)
            throw new InvalidOperationException("Cannot start a new process while one is running - call abort or wait for the first one to finish");

         // The null test above and this assignment are not under dataLock, so Process is meant to
         // be called from a single thread; converter stays non-null until DoWork clears it after
         // conv.Process returns.
         converter = aConverter;

         // tell our thread to work on our converter.
         workEvent.Set();
      }

      /// <summary>
      /// Abort the current process, if any.
      /// </summary>
      public void Abort()
      {
         if (workerThread.IsAlive)
         {
            // There's a reason for this odd structure: basically, in order to
            // call abort we need to lock the thread. But, we don't want to lock the thread once our
            // tests in the loop below fail, because otherwise our background thread won't be able to
            // set converter to null (which is the flag that we are done).
            bool bAborted = false;

            // Abort is requested under dataLock so the worker cannot clear converter between the
            // null test and the call.
            lock (dataLock)
            {
               if (converter != null)
               {
                  converter.Abort();
                  bAborted = true;
               }
            }

            // Unblock our background thread if it's blocked - this will let it terminate, setting converter to null if it was
            // processing something.
            workEvent.Set();

            // Keep checking if the thread is running (!workEvent.IsSet). We'll stop once our
            // background thread finishes, which is once it has set converter to null (or if we
            // didn't call abort because our thread wasn't locked at the right time, which shouldn't happen).
            // NOTE: We need to process messages here because this Abort function is being called from
            // our main form - but the converter is raising events from the background thread while it processes (such as the new log lines) -
            // these events are then raised on the main form (in the main thread), and because we haven't returned from Abort, we cannot process them -
            // we must process them otherwise we just lock the Abort function - so we call Application.DoEvents here to keep things running.
            while (bAborted)
            {
               // Each pass yields and pumps the message loop, because the converter's events are
               // delivered to the form on this thread while it waits.
               Thread.Sleep(0);
               Application.DoEvents();
               // The loop ends only once DoWork has set converter to null after conv.Process has
               // returned.
               lock (dataLock)
               {
                  // this gets set to null by the background thread once it finishes the abort.
                  bAborted = (converter != null);
               }
            }
         }
      }

      /// <summary>
      /// Wait for the current process to finish, if any. Like Abort, we need to Application.DoEvents to ensure
      /// we don't just lock up our main form.
      /// </summary>
      public void WaitForProcess()
      {
         // Polls once a second instead of blocking, so the form keeps handling the converter's
         // events while the batch runs.
         if (workerThread.IsAlive)
         {
            bool bWait = true;
            while (bWait)
            {
               Thread.Sleep(1000);
               Application.DoEvents();
               lock(dataLock)
               {
                  bWait = (converter != null);
               }
            };
         }
      }

      /// <summary>
      /// Our main thread function. Watch our event, which is set when we have
      /// an IConverter to work on. If we do, call Process - if our abortThread flag
      /// is set, then return and let the worker thread die.
      /// </summary>
      private void DoWork()
      {
         // Stays true until KillThread sets abortThread; a wake-up with no converter just loops
         // back to Wait.
         bool bNeedsWork;
         do
         {
            // first wait for the work event to trigger
            workEvent.Wait();
            // and then reset it, so we know we're awake.
            workEvent.Reset();

            IConverter conv;
            // now lock our data
            lock (dataLock)
            {
               // abortThread and converter are read together under the lock so a kill request and
               // a new job are seen consistently.
               bNeedsWork = !abortThread;
               conv = converter;
            }

            // if we have work to do and an IConverter
            if (bNeedsWork && conv != null)
            {
               // .. process
               conv.Process();

               // .. then lock again and clear converter
               lock (dataLock)
               {
                  // Clearing converter is the completion signal that Abort, WaitForProcess and the
                  // next Process call all test.
                  converter = null;
               }
            }
         } while (bNeedsWork);
      }

      /// <summary>
      /// A method to kill our background thread. This will wait until the thread
      /// is finished and has exited.
      /// </summary>
      private void KillThread()
      {
         // if this doesn't join, there is no point joining! so don't bother checking the bool
         if (workerThread.IsAlive)
         {
            // Setting abortThread under the same lock DoWork reads it with means the worker exits
            // on its next wake-up instead of starting new work.
            lock (dataLock)
            {
               if (converter != null)
                  converter.Abort(); // abort if possible so that we don't have to wait forever
               abortThread = true;
            }

            // kick our thread and let it exit
            workEvent.Set();

            // wait for it to terminate
            workerThread.Join();
         }
      }

      #region IDisposable Members
      /// <summary>
      /// destructor - just call Dispose(false).
      /// </summary>
      ~ConverterThread()
      {
         // From the finalizer only the disposed flag is set; the thread is not joined or the event
         // disposed, since managed objects may already be finalized.
         Dispose(false);
      }

      /// <summary>
      /// Our Dispose method, given as IDisposable, is just a call to Dispose(true).
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Main dispose method.
      /// </summary>
      /// <param name="aDisposing">Whether this is called from the normal dispose method or the garbage collector.</param>
      protected virtual void Dispose(bool aDisposing)
      {
         // Repeated Dispose calls are no-ops.
         if (disposed) // check if we have already been disposed
            return;

         if (aDisposing)
         {
            // in this case, lets kill our thread and cleanup other resources
            KillThread();
            // KillThread must come first: the worker waits on workEvent, so disposing it earlier
            // would leave the thread blocked on a disposed event.
            workEvent.Dispose();
            workEvent = null;
         }

         // set that we've been disposed to prevent being called twice!
         disposed = true;
      }
      #endregion
   }

} // namespace
