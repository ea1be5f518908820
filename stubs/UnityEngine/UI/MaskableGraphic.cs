// Stand-in for the Unity engine (UnityEngine.UI): a graphic that a mask can clip (no masking here).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
