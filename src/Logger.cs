using UnityEngine;

public static class Logger
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void Log(string message, string hexColour)
    {
        Debug.Log("<color=#" + hexColour + ">" + message + "</color>");
    }
}
