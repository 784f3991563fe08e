/*
 * Shows the ticket number returned for sent diagnostics, inside a message built from a resource
 * format string. Ok closes the popup with a true result.
 */
using Caliburn.Micro;
using LorbeRel.DiagnosticsTool.Properties;

namespace LorbeRel.DiagnosticsTool.UI
{
    /// <summary>
    /// Tells the user the number of the ticket the diagnostics were sent with.
    /// </summary>
    public class ReportSentPopupViewModel : Screen
    {
        private int _ticketNumber;

        public ReportSentPopupViewModel()
        {
            DisplayName = Properties.Resources.ReportSentTitle;
        }

        public int TicketNumber
        {
            get { return _ticketNumber; }
            set
            {
                Set(ref _ticketNumber, value);
                // Message is computed from TicketNumber, so bindings to it refresh only through
                // this notification.
                NotifyOfPropertyChange(nameof(Message));
            }
        }

        public string Message => string.Format(Properties.Resources.ReportSentMessage, TicketNumber);

        public void Ok()
        {
            _ = TryCloseAsync(true);
        }
    }
}
