/*
 * Handles the "redeem_code" group. Only the "redeem" id acts: it calls Redeem, which reads the
 * code from Input_redeem_code, so that property must be set before the click is dispatched.
 */
using UnityEngine;
using LGSDKDevKit;

namespace FenvaDex.Union
{
    public class RedeemCodeSystemFunctionScript : Singeton<RedeemCodeSystemFunctionScript>,IFunctionDispatcher
    {
        /// <summary>
        /// 用户统一兑换码
        /// </summary>
        public string Input_redeem_code { get; set; }

        public void FunctionDispatch(string itemNameId)
        {
            if (itemNameId == "redeem")
            {
                Redeem();
            }
        }

        void Redeem()
        {
            var code = Input_redeem_code;
        }

        void confirmCode()
        {
            var code = Input_redeem_code;
        }
    }
}
