/*
 * Teaching container for Game6 that adds nothing to BaseTeaching.
 */
using UnityEngine;


namespace Nodes.GameTeachingNode.GameTeaching.Game6
{
    public class Game6Teaching : BaseTeaching
    {
       
	}
}
