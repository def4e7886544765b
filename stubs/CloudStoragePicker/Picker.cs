// Stand-in for the vendor's WPF cloud-picker library: the picker, its policy manager, its lists and
// the shared pane base. A local folder stands in for the cloud accounts: the setting
// CLOUDSTORAGEPICKER_FOLDER (an environment variable) names it, and each auth id is a folder in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace CloudStorageService
{
    /// <summary>An entry of a cloud account: its id is its path below the account.</summary>
    public interface ICloudEntry
    {
        string Id { get; }
        string Name { get; }
        bool IsFolder { get; }
        long Size { get; }
    }
}

namespace CloudStoragePicker
{
    public interface IPickerCallback { }

    public interface IPickerCallback2 { }

    public interface IPickerRangeDownloadCallback { }

    [Flags]
    public enum PickerDisplayLocations { None = 0, Cloud = 1, Local = 2 }

    /// <summary>
    /// The enterprise data policy: which shared links may be opened and which accounts it manages,
    /// both set by the caller.
    /// </summary>
    public sealed class PickerManager
    {
        public static PickerManager Instance { get; } = new PickerManager();

        public ISet<string> AllowedLinkPrefixes { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public ISet<string> ManagedAuthIds { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public bool EDPCheckSharedLinkAllowed(string link)
        {
            if (link == null) throw new ArgumentNullException(nameof(link));
            return AllowedLinkPrefixes.Any(prefix => link.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
        }

        public bool EDPCheckCloudFolderIsManaged(string authId)
        {
            if (authId == null) throw new ArgumentNullException(nameof(authId));
            return ManagedAuthIds.Contains(authId);
        }
    }

    public class PickerCreator { }

    /// <summary>What to download: ids below the account ("Folder\*.*" for a folder's content), and how.</summary>
    public class DownloadList
    {
        public List<string> Items { get; } = new List<string>();
        public List<string> ExcludedItems { get; } = new List<string>();
        public string Destination { get; set; }
        public string[] IncludeFilters { get; set; }
        public string[] ExcludeFilters { get; set; }
        public bool UsePaths { get; set; }
        public bool FilesOnly { get; set; }
        public bool RecurseFolders { get; set; }
        public bool FullPaths { get; set; }
        public bool Overwrite { get; set; }
        public bool ShowProgress { get; set; }
        /// <summary>0: a missing item fails the download; otherwise it is skipped.</summary>
        public int FileNotExistAction { get; set; }
    }

    public class UploadList { }

    public class SharedList { }

    public class RenameList { }

    public class MoveCopyList { }

    public class Picker
    {
        public Picker(string creatorId, string authId, string nickName)
        {
            PickerCreatorId = creatorId;
            PickerAuthId = authId;
            AuthNickName = nickName;
        }

        public string PickerCreatorId { get; }
        public string PickerAuthId { get; }
        public string AuthNickName { get; }

        /// <summary>Downloads at once, with no window.</summary>
        public bool DownloadSilent(DownloadList list)
        {
            string account = Path.Combine(Environment.GetEnvironmentVariable("CLOUDSTORAGEPICKER_FOLDER") ?? "", PickerAuthId ?? "");
            var excluded = new HashSet<string>(list.ExcludedItems.Select(Normalize), StringComparer.OrdinalIgnoreCase);
            foreach (string item in list.Items)
            {
                string id = Normalize(item);
                bool content = id.EndsWith("/*.*");
                if (content) id = id.Substring(0, id.Length - 4);
                string source = Path.Combine(account, id);
                if (File.Exists(source))
                {
                    Copy(list, account, source, excluded);
                }
                else if (Directory.Exists(source))
                {
                    if (!content && !list.FilesOnly) Directory.CreateDirectory(Target(list, account, source));
                    var option = list.RecurseFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                    foreach (string file in Directory.GetFiles(source, "*", option))
                        Copy(list, account, file, excluded);
                }
                else if (list.FileNotExistAction == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Opens the download window on the owner; its button starts the download.</summary>
        public bool ShowDownloadDialog(DownloadList list, IntPtr owner, string title, string buttonText)
        {
            var dialog = new WPFUI.View.DownloadDialog(title, buttonText);
            new WindowInteropHelper(dialog).Owner = owner;
            return dialog.ShowDialog() == true && DownloadSilent(list);
        }

        static string Normalize(string id) => id.Replace('\\', '/').Trim('/');

        static bool Matches(string name, string[] patterns) =>
            patterns.Any(p => Regex.IsMatch(name, "^" + Regex.Escape(p).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase));

        static string Target(DownloadList list, string account, string source)
        {
            string relative = source.Substring(account.Length).TrimStart(Path.DirectorySeparatorChar);
            return Path.Combine(list.Destination, list.UsePaths || list.FullPaths ? relative : Path.GetFileName(relative));
        }

        static void Copy(DownloadList list, string account, string file, HashSet<string> excluded)
        {
            string relative = Normalize(file.Substring(account.Length));
            string name = Path.GetFileName(file);
            if (excluded.Contains(relative) || excluded.Any(e => relative.StartsWith(e + "/", StringComparison.OrdinalIgnoreCase))) return;
            if (list.IncludeFilters != null && list.IncludeFilters.Length > 0 && !Matches(name, list.IncludeFilters)) return;
            if (list.ExcludeFilters != null && Matches(name, list.ExcludeFilters)) return;
            string target = Target(list, account, file);
            if (File.Exists(target) && !list.Overwrite) return;
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }
}

namespace CloudStoragePicker.V205
{
    [Flags]
    public enum PickerDisplayLocations { None = 0, Cloud = 1, Local = 2 }

    public class Picker { }

    public class DownloadList { }

    public class UploadList { }

    public class SharedList { }

    public class RenameList { }

    public class MoveCopyList { }
}

namespace CloudStoragePicker.WPFUI
{
    public enum MenuItemOperation { Open = 0, Remove = 1, Clear = 2 }

    /// <summary>What every pane view is to the host window: a WPF element and its keyboard site.</summary>
    public class PaneView : UserControl, IKeyboardInputSite
    {
        public PaneView(object callback)
        {
            Callback = callback;
        }

        public object Callback { get; }

        public IKeyboardInputSink Sink { get; private set; }

        public virtual void OnSourceInitialized()
        {
            Sink = PresentationSource.FromVisual(this) as IKeyboardInputSink;
        }

        public void Unregister()
        {
            Sink = null;
        }

        public bool OnNoMoreTabStops(TraversalRequest request) => false;
    }
}

namespace CloudStoragePicker.WPFUI.View
{
    public class DownloadDialog : Window
    {
        public DownloadDialog(string title, string buttonText)
        {
            Title = title;
            var button = new Button { Content = buttonText, IsDefault = true };
            button.Click += (sender, e) => DialogResult = true;
            Content = button;
        }
    }
}

namespace CloudStoragePickerPaneUI.WPFUI.View
{
    public static class App
    {
        /// <summary>Makes the WPF application object that the panes' resources live in, once.</summary>
        public static void InitApp()
        {
            if (Application.Current == null) new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
        }
    }
}
