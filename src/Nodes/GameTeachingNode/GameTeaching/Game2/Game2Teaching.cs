/*
 * Teaching container for Game2 that adds nothing to BaseTeaching.
 */
using UnityEngine;


namespace Nodes.GameTeachingNode.GameTeaching.Game2
{
    public class Game2Teaching : BaseTeaching
    {
       
	}
}
