// Stand-in for the sharing plug-in: prints what would be shared.
using UnityEngine;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url)
    {
        Debug.Log("share " + title + " " + url);
    }
}
