// Stand-in for the SocialConnector share plug-in: there is no phone share sheet here, so it prints
// what would be shared and whether the image file is there.
using System.IO;
using UnityEngine;

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl)
        {
            Engine.Output("share: \"" + text + "\" " + url + " " + textureUrl + (File.Exists(textureUrl) ? " (image there)" : " (no image)"));
        }
    }
}
