/*
 * Holds inspector references to a hint Text and a click-to-continue object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Nodes.GameTeachingNode
{
    public class TeachingHintChecker : MonoBehaviour
    {
        public Text text;
        public GameObject clickToContinue;
    }
}
