/*
 * Keeps a Canvas's CanvasScaler reference resolution in step with screen orientation. It swaps the
 * resolution's x and y whenever the screen flips between wider-than-tall and not.
 */
using UnityEngine;
using UnityEngine.UI;
namespace FenvaDex.Union{
    public class ScreenOrentationAdapterScript : MonoBehaviour
    {
        [Header("当前Canvas")]
        [SerializeField]
        Canvas canvas;
        /// <summary>
        /// Starts true, so if the first frame finds width greater than height, the resolution is
        /// swapped right away.
        /// </summary>
        bool isVerticalWithScreen = true;

        // Update is called once per frame
        void Update()
        {
            // A square screen counts as not wider. Example: with a 1080x1920 reference, when the
            // screen turns wide it becomes 1920x1080, and turning back swaps it to 1080x1920.
            bool isVerticalCanvas = Screen.width > Screen.height ;
            
            if(isVerticalCanvas)
            {
                if(isVerticalWithScreen)
                {
                    ExChangeCanvasReferenceResolutionXY();
                }
                isVerticalWithScreen =false;
            }else
            {
                if(!isVerticalWithScreen)
                {
                    ExChangeCanvasReferenceResolutionXY();
                }
                isVerticalWithScreen = true;
            }
        }

        void ExChangeCanvasReferenceResolutionXY()
        {
            Vector2 canvasScalerReferenceResolution = canvas.GetComponent<CanvasScaler>().referenceResolution;
            float szregX = canvasScalerReferenceResolution.y;
            float szregY = canvasScalerReferenceResolution.x;
            canvas.GetComponent<CanvasScaler>().referenceResolution = new Vector2(szregX,szregY);
        }
    }

}
