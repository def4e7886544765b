// Stand-in for the background-tool host's types: the cloud interface that it loads WXFManager through,
// and the list of cloud items that it hands to a download.
using System;
using System.Collections.Generic;

namespace WzBGTool
{
    public interface ICustomCloud
    {
        bool DownloadCloudItem(CloudItemList list, string downloadPath, IntPtr handle, string title, string buttonText);
        bool DownloadCloudItemSilent(CloudItemList list, string downloadPath);
        void ReleaseProviders();
        void SetAuthId(string authId);
        IntPtr GetCloudProvider();
    }

    /// <summary>The ids of the items to download, each a path below the cloud account.</summary>
    public class CloudItemList : List<string>
    {
    }
}
