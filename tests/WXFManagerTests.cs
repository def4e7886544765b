/*
 * Checks that the cloud wrapper has no provider before its first silent download and creates one
 * during it. The download is expected to copy each listed item under the destination folder at its
 * relative path, and to follow the auth id set before each call.
 */
using System;
using System.IO;
using WXFManager;
using WzBGTool;
using Xunit;

public class WXFManagerTests
{
    [Fact]
    public void SilentDownloadBringsTheItemsThroughTheProvider()
    {
        string root = Native.CloudAccount("bg-account", "Docs/a.txt", "b.txt");
        string dest = Path.Combine(root, "downloads");
        ICustomCloud cloud = new WzBGTcustomcloud();
        cloud.SetAuthId("bg-account");
        Assert.Equal(IntPtr.Zero, cloud.GetCloudProvider());

        Assert.True(cloud.DownloadCloudItemSilent(new CloudItemList { "Docs/a.txt", "b.txt" }, dest));
        Assert.NotEqual(IntPtr.Zero, cloud.GetCloudProvider());
        // The item Docs/a.txt is expected at dest/Docs/a.txt, so its relative folder is recreated
        // under the destination.
        Assert.Equal("content of Docs/a.txt", File.ReadAllText(Path.Combine(dest, "Docs", "a.txt")));
        Assert.Equal("content of b.txt", File.ReadAllText(Path.Combine(dest, "b.txt")));

        // The provider answers false for an item the account does not hold.
        Assert.False(cloud.DownloadCloudItemSilent(new CloudItemList { "missing.txt" }, dest));
        // Another auth id brings the items of that account.
        Native.CloudAccount("bg-other", "c.txt");
        cloud.SetAuthId("bg-other");
        Assert.True(cloud.DownloadCloudItemSilent(new CloudItemList { "c.txt" }, dest));
        cloud.ReleaseProviders();
        // After ReleaseProviders the download is expected to fail, with the auth id still set to
        // bg-other.
        Assert.False(cloud.DownloadCloudItemSilent(new CloudItemList { "b.txt" }, dest));
    }
}
