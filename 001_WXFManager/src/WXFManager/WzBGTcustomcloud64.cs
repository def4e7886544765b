/*
 * Implements the cloud interface's download, provider-release and auth-id members; both download
 * entry points funnel into DownloadItem, and the stored auth id and cached provider pointer are
 * kept in step.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using WXFManager;
using WzBGTool;

namespace WXFManager
{
	public partial class WzBGTcustomcloud : ICustomCloud
	{
		/// <summary>
		/// U1 marshals the bool result as a single byte for native callers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool DownloadCloudItem(CloudItemList list, string downloadPath, IntPtr handle, string title, string buttonText)
		{
			return this.DownloadItem(list, downloadPath, handle, title, buttonText, false);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool DownloadCloudItemSilent(CloudItemList list, string downloadPath)
		{
			// Silent path passes a zero window handle, empty title and button text, and true as
			// the final argument.
			return this.DownloadItem(list, downloadPath, IntPtr.Zero, string.Empty, string.Empty, true);
		}

		public unsafe virtual void ReleaseProviders()
		{
			NativeModule.ReleaseCloudProviders();
		}

		public unsafe virtual void SetAuthId(string authId)
		{
			this.authId = authId;
			// Changing the auth id drops the cached provider pointer, so GetCloudProvider returns
			// IntPtr.Zero until the pointer is set again.
			this.provider = null;
		}

		public unsafe virtual IntPtr GetCloudProvider()
		{
			return (IntPtr)((void*)this.provider);
		}

		private int state;

		private string authId;

		private unsafe Block73* provider;
	}
}
