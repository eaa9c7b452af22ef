// Stand-in for the host application's UI and utility framework: the running application object,
// its settings store, command routing interfaces and menu wrappers, and file name helpers.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalroVex.UI;

namespace CalroVex.Utils
{
    /// <summary>The host's user settings; the stand-in stores none, so every read gives its default.</summary>
    public class Preferences
    {
        public object GetUserSetting(string section, string key, object defaultValue)
        {
            return defaultValue;
        }
    }

    public static class FileUtils
    {
        /// <summary>Drops the characters that can't stand in a file name; the flag is not used by the stand-in.</summary>
        public static string RemoveInvalidPathChars(string name, bool flag)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            return new string(name.Where(c => !invalid.Contains(c)).ToArray());
        }
    }
}

namespace CalroVex.Utils.MainApp
{
    public static class App
    {
        public static Preferences Prefs { get; } = new Preferences();
    }
}

namespace CalroVex.UI
{
    public interface IAppViewFactory
    {
    }

    /// <summary>A menu or ribbon command.</summary>
    public class MenuItemWrapper
    {
        public MenuItemWrapper(string command)
        {
            MenuCmd = command;
        }

        public string MenuCmd { get; }

        public bool Enabled { get; set; }
    }

    public interface ICmdConsumer
    {
        bool TweakMenuItem(MenuItemWrapper mi);

        bool HandleCmd(MenuItemWrapper mi);
    }

    public interface INavigationProvider
    {
        bool ShouldShowContext(string contextKey);

        bool IsPaneOwnerDrawn(string contextKey);

        object GetOwnerDrawnPane(object container, string contextKey, out bool addedByOwner, out object toolStrip);
    }

    /// <summary>The running host application: it routes commands, and has the settings and the main window.</summary>
    public abstract class MainApplication : ICmdConsumer
    {
        public CalroVex.Utils.Preferences Prefs => CalroVex.Utils.MainApp.App.Prefs;

        public Form MainForm { get; set; }

        public abstract bool TweakMenuItem(MenuItemWrapper mi);

        public abstract bool HandleCmd(MenuItemWrapper mi);
    }

    public static class MainApp
    {
        /// <summary>Set by the host when it starts.</summary>
        public static MainApplication App { get; set; }
    }
}

namespace CalroVex.RibbonSupport
{
    /// <summary>A ribbon widget's command: its Tag.</summary>
    public class MenuItemSandRibbonWrapper : MenuItemWrapper
    {
        public MenuItemSandRibbonWrapper(Divelements.SandRibbon.WidgetBase widget) : base(Convert.ToString(widget.Tag))
        {
        }
    }
}
