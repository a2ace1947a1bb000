using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class BallSpriteAnimation : MonoBehaviour
{
    public void Initialize(string spriteResourceName)
    {
        GetComponent<Image>().sprite = Resources.Load<Sprite>(spriteResourceName);
    }

    public void Blink()
    {
        StartCoroutine(BlinkOnce());
    }

    private IEnumerator BlinkOnce()
    {
        Image image = GetComponent<Image>();
        image.enabled = false;
        yield return new WaitForSeconds(0.1f);
        image.enabled = true;
    }
}
