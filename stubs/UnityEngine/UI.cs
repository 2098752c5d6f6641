// Stand-in for UnityEngine.UI (not Unity): the widgets keep what they show; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Scrollbar : Behaviour
    {
        public float value { get; set; }
    }
}
