using System;
using UnityEngine;

/// <summary>
/// Reports caught exceptions as a mail through the device's mail app.
/// </summary>
public class GeneralScript : MonoBehaviour
{
    public static GeneralScript _instance;

    [Tooltip("Address the exception reports are sent to.")]
    public string reportEmail;

    void Awake()
    {
        _instance = this;
    }

    public void SendExceptionEmail(string message, string function)
    {
        string subject = Uri.EscapeDataString("Exception in " + function);
        string body = Uri.EscapeDataString(message);
        Application.OpenURL("mailto:" + reportEmail + "?subject=" + subject + "&body=" + body);
    }
}
