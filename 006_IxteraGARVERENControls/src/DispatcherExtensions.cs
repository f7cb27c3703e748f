/*
 * Runs an action on a dispatcher after a delay, using a background-priority DispatcherTimer that
 * queues the action with BeginInvoke when it ticks.
 */
using System;
using System.Windows.Threading;

namespace Ixtera.GARVEREN.Controls
{
  internal static class DispatcherExtensions
  {
    internal static void DelayInvoke(this Dispatcher dispatcher, int milliseconds, Action invokeAction)
    {
      DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Background);
      timer.Interval = TimeSpan.FromMilliseconds(milliseconds);
      timer.Tick += (sender, args) =>
      {
        // Stopping first makes the timer fire only once.
        timer.Stop();
        dispatcher.BeginInvoke(invokeAction);
      };
      timer.Start();
    }
  }
}
