/*
 * Shared base for the steps of teaching game 11; it adds nothing to BaseTeachingStep.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Game11Step:BaseTeachingStep
{

}
