using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class CoinDisplay : MonoBehaviour
{
    public void SetText(string text)
    {
        GetComponent<Text>().text = text;
    }
}
