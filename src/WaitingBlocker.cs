using UnityEngine;

public class WaitingBlocker : MonoBehaviour
{
    public static WaitingBlocker Instance;
    public GameObject blocker;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowWaitingBlocker()
    {
        blocker.SetActive(true);
    }

    public void HideWaitingBlocker()
    {
        blocker.SetActive(false);
    }
}
