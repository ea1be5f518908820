// Stand-in for the Unity engine (UnityEngine): a sprite. No art here: the host makes blank, named sprites.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
