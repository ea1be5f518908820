/*
 * Adds nothing to BaseTeaching; all of its behaviour is inherited.
 */
using UnityEngine;

public class Game7Teaching : BaseTeaching
{
	
}
