/*
 * Extends Prism's composite command so one object carries both the grouped command behaviour and
 * the display data a bound button needs: tooltip, caption, and small and large image URIs. Each
 * setter stores its value and then calls OnPropertyChanged with the property name, which invokes
 * the handlers gathered in HandlerList. The custom PropertyChanged accessors update that list with
 * a lock-free compare-and-swap loop, so subscriptions made from several threads are not lost.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Microsoft.Practices.Prism.Commands;

namespace Ixtera.GARVEREN.Commands
{
    /// <summary>
    /// Extension of <see cref="CompositeCommand"/> which will support Control properties Tooltip, Caption, ImageSmall and ImageLarge.
    /// </summary>
    public class GARVERENCompositeCommand : CompositeCommand, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing delegate for PropertyChanged. It is null while nobody is subscribed, and only
        /// the add and remove accessors ever replace it, always as a whole.
        /// </summary>
        PropertyChangedEventHandler HandlerList;

        /// <summary>
        /// Initializes a new instance of the <see cref="GARVERENCompositeCommand"/> class.
        /// </summary>
        public GARVERENCompositeCommand()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GARVERENCompositeCommand"/> class.
        /// </summary>
        /// <param name="monitorCommandActivity">
        /// Indicates what delegate should be used for determining status changes.
        /// </param>
        public GARVERENCompositeCommand(bool monitorCommandActivity)
            : base(monitorCommandActivity)
        {
        }

        string controlTooltip;
        /// <summary>
        /// Gets the ControlTooltip for Control Binding which uses <see cref="GARVERENCompositeCommand"/>.
        /// </summary>
        /// <value>The control Tooltip.</value>
        public string ControlTooltip
        {
            get { return controlTooltip; }
            // The notice is raised on every assignment, even when the new value equals the old
            // one, so bound controls refresh each time.
            set { controlTooltip = value; OnPropertyChanged("ControlTooltip"); }
        }

        string controlCaption;
        /// <summary>
        /// Gets the ControlCaption for Control Binding which uses <see cref="GARVERENCompositeCommand"/>.
        /// </summary>
        /// <value>The control caption.</value>
        public string ControlCaption
        {
            get          {return controlCaption;}
            set          { controlCaption = value; OnPropertyChanged("ControlCaption"); }
        }

        Uri controlImageSmall;
        /// <summary>
        /// Gets the ControlImageSmall for Control Binding which uses <see cref="GARVERENCompositeCommand"/>.
        /// </summary>
        /// <value>The control image small.</value>
        public Uri ControlImageSmall
        {
            get          {return controlImageSmall;}
            set          { controlImageSmall = value; OnPropertyChanged("ControlImageSmall"); }
        }

        Uri controlImageLarge;
        /// <summary>
        /// Gets the ControlImageLarge for Control Binding which uses <see cref="GARVERENCompositeCommand"/>.
        /// </summary>
        /// <value>The control image large.</value>
        public Uri ControlImageLarge
        {
            get { return controlImageLarge; }
            set { controlImageLarge = value; OnPropertyChanged("ControlImageLarge"); }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Takes a snapshot of the handler list, combines the new handler with it, and
            // publishes the result only if HandlerList still holds that snapshot. CompareExchange
            // returns the value it actually found; if another thread swapped the list in between,
            // the loop retries from that newer list instead of overwriting the other change.
            add
            {
                PropertyChangedEventHandler handler2;
                PropertyChangedEventHandler list = HandlerList;
                do
                {
                    handler2 = list;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate
                        .Combine(handler2, value);
                    list = Interlocked
                        .CompareExchange<PropertyChangedEventHandler>(
                        ref HandlerList,
                        handler3,
                        handler2);
                } while ((object)list != (object)handler2);
            }
            // Uses the same retry loop as add. Delegate.Remove takes out the last occurrence of
            // the handler, leaves the list unchanged if the handler is absent, and yields null
            // once the last handler is gone; for example, subscribing A and then B and then
            // removing A leaves only B.
            remove
            {
                PropertyChangedEventHandler handler2;
                PropertyChangedEventHandler list = HandlerList;
                do
                {
                    handler2 = list;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate
                        .Remove(handler2, value);
                    list = Interlocked
                        .CompareExchange<PropertyChangedEventHandler>(
                        ref HandlerList,
                        handler3,
                        handler2);
                } while ((object)list != (object)handler2);
            }
        }

        void OnPropertyChanged(string prop)
        {
            // Skips raising when no handler is subscribed, since invoking a null delegate would
            // throw.
            PropertyChangedEventHandler handler = HandlerList;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}
