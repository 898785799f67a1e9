/*
 * Routes the "feedback_system" group's item ids to private openers: "user_feedback" goes to
 * OpenUserFeedback and "customer_system" goes to OpenCustomerSystem. Any other id is ignored,
 * since the switch has no default.
 */
using LGSDKDevKit;

namespace FenvaDex.Union
{
    public class FeedbackSystemFunctionScript : Singeton<FeedbackSystemFunctionScript>,IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "user_feedback":
                    OpenUserFeedback();
                    break;

                case "customer_system":
                    OpenCustomerSystem();
                    break;
            }
        }

        void OpenUserFeedback()
        {
        }

        void OpenCustomerSystem()
        {
        }
    }
}
