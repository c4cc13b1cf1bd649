using UnityEngine;

/// <summary>
/// Loading screen. SetProgress sets the target; the bar moves toward the highest target set, and
/// the load counts as over once the shown value reaches 1.
/// </summary>
public class UI_GameLoading : MonoBehaviour
{
    public UISlider sliderProgress;
    public UILabel labelProgress;

    /// <summary>
    /// The value the bar shows now.
    /// </summary>
    public float reachProgress;

    /// <summary>
    /// The bar's speed, in whole bars per second.
    /// </summary>
    public float barSpeed = 1f;

    private float maxProgress;

    /// <summary>
    /// Shows the screen with an empty bar. No caller passes a para; it is not used.
    /// </summary>
    public void Show(GameLoadingType loadingType, object para)
    {
        gameObject.SetActiveRecursively(true);
        ShowCurrntProgress(0);
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void SetProgress(float progress)
    {
        maxProgress = Mathf.Max(maxProgress, Mathf.Clamp01(progress));
    }

    /// <summary>
    /// Puts the bar at the value at once.
    /// </summary>
    public void ShowCurrntProgress(float progress)
    {
        reachProgress = progress;
        maxProgress = progress;
        UpdateBar();
    }

    public float GetCurrentMaxProgress()
    {
        return maxProgress;
    }

    public bool GetLoadingOver()
    {
        return reachProgress >= 1f;
    }

    void Update()
    {
        if (reachProgress < maxProgress)
        {
            reachProgress = Mathf.Min(maxProgress, reachProgress + barSpeed * Time.deltaTime);
            UpdateBar();
        }
    }

    private void UpdateBar()
    {
        sliderProgress.value = reachProgress;
        labelProgress.text = ((int)(reachProgress * 100)).ToString() + "%";
    }
}
