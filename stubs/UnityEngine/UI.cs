// Stand-in for the Unity engine (not Unity itself): the members of UnityEngine.UI that the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : Object
    {
        public string text = string.Empty;
    }

    public class Image : Object
    {
        public Sprite sprite;
    }

    public class Button : Object
    {
        public bool interactable = true;
    }
}
