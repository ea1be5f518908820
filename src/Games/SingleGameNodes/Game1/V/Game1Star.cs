/*
 * Gives each star a random duration between 1.5 and 2 for its first alpha animation, so stars
 * don't pulse in unison.
 */
using UnityEngine;

namespace Games.SingleGameNodes.Game1.V
{
    public class Game1Star : HotFixBaseInheritMono
    {
        private CommonAnimationNew _ca;
        private void Awake()
        {
            _ca = GetComponent<CommonAnimationNew>();
            _ca.alphaAnimationList[0].playTime = Random.Range(1.5f, 2f);
        }
    }
}
