/*
 * Handles the "user_reach" group: the "email_system" item id calls OpenMailPage, and any other id
 * is ignored because the switch has no default.
 */
using LGSDKDevKit;

namespace FenvaDex.Union
{
    public class UserReachFuncationScript : Singeton<UserReachFuncationScript>,IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "email_system":
                    OpenMailPage();
                    break;
            }
        }

        void OpenMailPage()
        {
        }
        

    }
}
