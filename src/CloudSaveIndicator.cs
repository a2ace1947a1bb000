using UnityEngine;

public class CloudSaveIndicator : MonoBehaviour
{
    public GameObject progress;
    public GameObject success;
    public GameObject error;

    public void IndicateProgress()
    {
        Show(progress);
    }

    public void IndicateSuccess()
    {
        Show(success);
    }

    public void IndicateError()
    {
        Show(error);
    }

    private void Show(GameObject icon)
    {
        progress.SetActive(icon == progress);
        success.SetActive(icon == success);
        error.SetActive(icon == error);
    }
}
