using System.Collections;
using UnityEngine;

// Covers the screen by fading its CanvasGroup in over transitionTime.
[RequireComponent(typeof(CanvasGroup))]
public class ScreenTransition : MonoBehaviour
{
    public static ScreenTransition Instance;
    public float transitionTime = 0.5f;

    private void Awake()
    {
        Instance = this;
        GetComponent<CanvasGroup>().alpha = 0f;
    }

    public void Cover()
    {
        StartCoroutine(Fade());
    }

    private IEnumerator Fade()
    {
        CanvasGroup group = GetComponent<CanvasGroup>();
        for(float start = Time.time; Time.time - start < transitionTime; )
        {
            group.alpha = (Time.time - start) / transitionTime;
            yield return null;
        }
        group.alpha = 1f;
    }
}
