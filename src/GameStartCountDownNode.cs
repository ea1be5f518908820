/*
 * Shows a start countdown, then runs a given action. OpenCountDown takes the first two
 * CommonAnimation children of content as the number and end animations. It chains the end of the
 * number animation to TimeAction and the end of the end animation to closing and the action.
 * TimeAction decrements countDownTime and replays the number until it reaches zero, then plays the
 * end animation.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameStartCountDownNode : Node
{
	public Text text;
	public int countDownTime = 3;

	public GameObject content;

	private CommonAnimation timerAnim;
	private CommonAnimation endAnim;
	public static void OpenCountDown(UnityAction endAction)
	{
		if (CheckHotFixStaticMethod())
		{
			InvokeStaticHotFix(endAction);
			return;
		}
		GameStartCountDownNode node = NodeManager.OpenFloatNode<GameStartCountDownNode>(path: "UIResources/Node");
		// If the node does not open, nothing plays and endAction never runs.
		if (node)
		{
			CommonAnimation[] commonAnimations = node.content.GetComponentsInChildren<CommonAnimation>();
			node.timerAnim = commonAnimations[0];
			node.endAnim = commonAnimations[1];

			AudioManager.Instance.PlayTempSound("GameCountDown", isLoop: false);
			node.timerAnim.scaleEndAction = node.TimeAction;
			node.endAnim.scaleEndAction = () =>
			{
				node.Close();
				if (endAction != null)
				{
					endAction();
				}
			};
			node.StartCountDown();
		}

	}

	private void StartCountDown()
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix();
			return;
		}
		text.text = countDownTime.ToString();
		timerAnim.Play();
	}

	private void TimeAction()
	{
		if (CheckHotFixMethod())
		{
			InvokeHotFix();
			return;
		}
		// With the default 3, the numbers shown are 3, 2 and 1, and the end of the third starts
		// the end animation.
		countDownTime--;

		if (countDownTime > 0)
		{
			StartCountDown();
		}
		else
		{
			endAnim.Play();
		}
	}

}
