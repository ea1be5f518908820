// Stand-in for the Unity engine (UnityEngine): a text file of a bundle.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }
}
