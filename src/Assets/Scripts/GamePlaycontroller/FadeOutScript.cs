using UnityEngine;

/// <summary>
/// Fades the screen at the finish line: the overlay's alpha goes from 1 to 0 over the next frames.
/// </summary>
public class FadeOutScript : MonoSingleton<FadeOutScript>
{
    public CanvasGroup FadeImage;
    private bool isFading;

    void Awake()
    {
        Instance = this;
    }

    public void FadeOut()
    {
        FadeImage.alpha = 1f;
        isFading = true;
    }

    void Update()
    {
        if (isFading)
        {
            FadeImage.alpha = Mathf.Clamp(FadeImage.alpha - Time.deltaTime, 0f, 1f);
            isFading = FadeImage.alpha > 0f;
        }
    }
}
