// Stand-in for the publisher's SDK: ad lock and pending order flags, order restore (billing: grants
// nothing) and exit.
using UnityEngine;

public class Plugin_Miririo
{
    public static Plugin_Miririo Instance = new Plugin_Miririo();
    public static string adLock = "0";
    public static string buDanId = string.Empty;

    public void BuDan_1(string id)
    {
        Debug.Log("Publisher SDK: restore order " + id + " (nothing granted)");
    }

    public void Exit(bool quit)
    {
        Debug.Log("Publisher SDK: exit");
        Application.Quit();
    }
}
