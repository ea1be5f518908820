// Stand-in for the Unity engine (UnityEngine.UI): sizes its rectangle to its content. Here it only marks the
// content of a paged scroll view (ScrollRectPaged looks it up); nothing sets a fit mode, so nothing is resized.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ContentSizeFitter : UIBehaviour
    {
    }
}
