/*
 * Carries a feedback request whose Response starts at the caller's default; a handler may
 * overwrite Response and set IsHandled, which starts false.
 */
namespace Zalvozo.Entity.SyncService.Events
{
    public class ClientFeedbackEventArgs
    {
        private int response;
        private bool isHandled;
        private readonly FeedbackType feedbackType;

        public ClientFeedbackEventArgs(FeedbackType type, int defaultResponse)
        {
            response = defaultResponse;
            feedbackType = type;
        }

        public int Response { get { return response; } set { response = value; } }
        public FeedbackType FeedbackType { get { return feedbackType; } }
        public bool IsHandled { get { return isHandled; } set { isHandled = value; } }
    }
}
