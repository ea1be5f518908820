/*
 * Shared base for the steps of teaching game 1; it adds nothing to BaseTeachingStep.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Game1Step : BaseTeachingStep
{

}
