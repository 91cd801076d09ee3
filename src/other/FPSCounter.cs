/*
 * Counts rendered and skipped frames reported by callers and, once per second on a
 * System.Timers.Timer thread, passes the totals of the past second to every registered callback.
 * addRenderedFrame and addSkippedFrame increment the live counters under a lock on the timer
 * object. timerEvent takes the same lock to copy the counters into the snapshot fields and zero
 * them, then notifies listeners outside the lock. Nothing is reported until start has run, and
 * stop halts the timer and clears the live counters.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace SmartCastStudio.velvilix.other
{
    public class FPSCounter
    {
        public interface FPSCounterCallBack
        {
            void onFPSCallBack(int renderFPS, int skipFPS);
        }

        int m_counterTimer = 0;
        int m_curRendered = 0;
        int m_curSkipped = 0;
        int m_rendered = 0;
        int m_skipped = 0;

        System.Timers.Timer fpsCounterTimer = new System.Timers.Timer();

        /// <summary>
        /// Listeners are called in registration order; a listener added twice receives each report
        /// twice.
        /// </summary>
        List<FPSCounterCallBack> mFpsCounterCallBacks = new List<FPSCounterCallBack>();

        public FPSCounter()
        {

        }

        public void start()
        {
            resetCounter();
            startCounterTimer();
        }

        public void stop()
        {
            stopCounterTimer();
            resetCounter();
        }

        public bool isStarted()
        {
            return fpsCounterTimer.Enabled;
        }

        public void addRenderedFrame()
        {
            lock (fpsCounterTimer)
            {
                m_rendered++;
            }
        }

        public void addSkippedFrame()
        {
            lock (fpsCounterTimer)
            {
                m_skipped++;
            }
        }
        private void updateFPS(int fps, int skip)
        {
            if (mFpsCounterCallBacks != null)
            {
                foreach (var fpsCounterCallBack in mFpsCounterCallBacks)
                {
                    fpsCounterCallBack.onFPSCallBack(fps, skip);
                }
            }
        }

        public void timerEvent(Object sender, ElapsedEventArgs e)
        {
            lock (fpsCounterTimer)
            {
                m_curRendered = m_rendered;
                m_curSkipped = m_skipped;
                resetCounter();
            }
            // This runs outside the lock on the timer's thread, so a listener that touches UI must
            // marshal the call itself, and a slow listener does not block frame counting.
            updateFPS(m_curRendered, m_curSkipped);
        }

        private void startCounterTimer()
        {
            // Removing the handler before adding it keeps exactly one subscription, so calling
            // start again after stop does not deliver each tick twice.
            fpsCounterTimer.Elapsed -= new ElapsedEventHandler(timerEvent);
            fpsCounterTimer.Elapsed += new ElapsedEventHandler(timerEvent);
            // The counters are reset on every tick, so a 1000 ms interval makes the reported
            // values frames per second.
            fpsCounterTimer.Interval = 1000;
            fpsCounterTimer.Start();
        }

        private void stopCounterTimer()
        {
            fpsCounterTimer.Stop();
        }

        private void resetCounter()
        {
            m_rendered = 0;
            m_skipped = 0;
        }

        public void registerFPSCallBack(FPSCounterCallBack fPSCounterCallBack)
        {
            mFpsCounterCallBacks.Add(fPSCounterCallBack);
        }
    }
}
