// Stand-in for UnityEngine.UI: widgets keep their state (text, colour, fill, value) and draw nothing.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color = Color.white; }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public class Text : Graphic
    {
        public string text = "";
        public HorizontalWrapMode horizontalOverflow = HorizontalWrapMode.Overflow;
    }
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        private Image targetImage;
        public Image image { get => targetImage ? targetImage : targetImage = GetComponent<Image>(); set => targetImage = value; }
    }
    public class Button : Selectable { public Events.UnityEvent onClick = new Events.UnityEvent(); }
    public class InputField : Selectable { public string text = ""; }
    /// <summary>
    /// Slider and Scrollbar keep value as a plain field in this stub: unlike Unity, setting it
    /// neither clamps it to the allowed range nor raises onValueChanged.
    /// </summary>
    public class Slider : Selectable { public float value; }
    public class Scrollbar : Selectable { public float value; }
    public class ScrollRect : MonoBehaviour { }
    public class CanvasScaler : MonoBehaviour { public Vector2 referenceResolution = new Vector2(800, 600); }

    public class VertexHelper
    {
        private readonly List<UIVertex> stream = new List<UIVertex>();
        public void GetUIVertexStream(List<UIVertex> vertices) { vertices.Clear(); vertices.AddRange(stream); }
        public void Clear() => stream.Clear();
        public void AddUIVertexTriangleStream(List<UIVertex> vertices) => stream.AddRange(vertices);
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive() => isActiveAndEnabled;
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
