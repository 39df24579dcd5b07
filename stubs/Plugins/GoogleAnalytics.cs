// Stand-in for the analytics service: each screen is logged, nothing is sent.
using UnityEngine;

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics instance = new GoogleAnalytics();
    public void LogScreen(string title) => Debug.Log("GoogleAnalytics: screen " + title);
}
