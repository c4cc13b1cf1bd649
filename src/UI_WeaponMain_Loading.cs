using UnityEngine;

/// <summary>
/// Overlay shown while the 3D player is re-dressed. Show fades it in and then calls back;
/// PlayOutAnimation fades it out and hides it.
/// </summary>
public class UI_WeaponMain_Loading : MonoBehaviour
{
	public delegate void LoadingShowed();

	public TweenAlpha tweenAlpha;
	private LoadingShowed showedFunc;
	private bool enableFinishFunc;

	void Awake()
	{
		EventDelegate.Add(tweenAlpha.onFinished, InFinished);
	}

	public void Show(LoadingShowed _showedFunc)
	{
		showedFunc = _showedFunc;
		gameObject.SetActiveRecursively(true);
		enableFinishFunc = true;
		tweenAlpha.enabled = true;
		tweenAlpha.PlayForward();
		tweenAlpha.ResetToBeginning();
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void PlayOutAnimation()
	{
		enableFinishFunc = false;
		tweenAlpha.enabled = true;
		tweenAlpha.PlayReverse();
	}

	/// <summary>
	/// Fade-in done: the caller's work runs. Fade-out done: the overlay hides.
	/// </summary>
	public void InFinished()
	{
		if (enableFinishFunc)
		{
			if (showedFunc != null)
			{
				showedFunc();
			}
		}
		else
		{
			Hide();
		}
	}
}
