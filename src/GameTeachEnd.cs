/*
 * Closing step of a teaching sequence. Each time it is enabled, it hides its three animations and
 * plays the tips animation, whose scale end reveals and plays the replay and finish buttons.
 * Finish goes through the base NextStep, and replay destroys Go and asks the open GameTeachingNode
 * to load the teaching prefab again.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameTeachEnd : GameTeachStep
{
	public Text text_Content;
	public CommonAnimation tipsAnim;
	public CommonAnimation rePlayAnim;
	public CommonAnimation teachEndAnim;
	public GameObject Go;
	private GameTeachingNode teachingNode;
	public override void Awake ()
	{
        // Runs before this class's hot-fix check, so the base step's setup is not skipped by it.
        base.Awake();
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        teachingNode = NodeManager.GetNode<GameTeachingNode>();
		tipsAnim.gameObject.SetActive(false);
        SetContent();
        if (rePlayAnim) {
			UGUIEventListener.Get(rePlayAnim.gameObject).onClick = OnRePlay;
		}

		if (teachEndAnim) {
			UGUIEventListener.Get(teachEndAnim.gameObject).onClick = OnTeachEnd;
		}
	}

	private void OnEnable()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        tipsAnim.gameObject.SetActive(false);
		rePlayAnim.gameObject.SetActive(false);
		teachEndAnim.gameObject.SetActive(false);

		tipsAnim.scaleEndAction = ShowOption;
		tipsAnim.gameObject.SetActive(true);
		tipsAnim.Play ();
	}
		

	private void ShowOption()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
        if (rePlayAnim) {
			rePlayAnim.gameObject.SetActive (true);
			rePlayAnim.Play ();
		}

		if (teachEndAnim) {
			teachEndAnim.gameObject.SetActive (true);
			teachEndAnim.Play ();
		}
	}

	private void OnTeachEnd (GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        NextStep ();
	}

	private void OnRePlay (GameObject go)
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix(go);
            return;
        }
        if (teachingNode)
        {
            Destroy(Go.gameObject);
            // IsAgain true makes the node load the prefab even if a child with that name is still
            // found.
            teachingNode.LoadGameTeaching( teachingNode.gameId.ToString(), true);
		}
	}

	void SetContent()
    {
        if (CheckHotFixMethod())
        {
            InvokeHotFix();
            return;
        }
    }

}
