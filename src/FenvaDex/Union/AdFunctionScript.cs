/*
 * Handles clicks from the "ad" menu group: FunctionDispatcher passes the clicked item's name id to
 * this singleton's FunctionDispatch.
 */
using UnityEngine;
using LGSDKDevKit;

namespace FenvaDex.Union
{
    public class AdFunctionScript : Singeton<AdFunctionScript>,IFunctionDispatcher
    {
        public const string LG_MediationAdTAG = "LG_Mediation_Ad : ";
        public void FunctionDispatch(string itemNameId)
        {
            
        }
    }
}
