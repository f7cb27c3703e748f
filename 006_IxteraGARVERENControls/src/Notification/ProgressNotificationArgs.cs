namespace Ixtera.GARVEREN.Notification
{
    /// <summary>
    /// One step of the start-up progress: the range, the current step and its text.
    /// </summary>
    public class ProgressNotificationArgs
    {
        public ProgressNotificationArgs(int endValue)
            : this(0, endValue)
        {
        }

        public ProgressNotificationArgs(int startValue, int endValue)
        {
            this.StartValue = startValue;
            this.EndValue = endValue;
            this.CurrentValue = startValue;
        }

        public int CurrentValue { get; set; }

        public int EndValue { get; }

        public int StartValue { get; }

        public string Text { get; set; }
    }
}
