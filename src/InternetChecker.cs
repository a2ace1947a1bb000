using System;
using UnityEngine;

public class InternetChecker : MonoBehaviour
{
    public static InternetChecker Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void IsConnected(Action<bool> callback)
    {
        callback(Application.internetReachability != NetworkReachability.NotReachable);
    }
}
