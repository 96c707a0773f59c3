/*
 * Finds command plugins with MEF in a plugins folder under the install path read from the
 * registry. It keeps them current by refreshing the directory catalog whenever a DLL there
 * changes. GetCommandPlugin matches the request method name against each plugin's metadata,
 * ignoring case. The plugin list is read and refreshed under syncObj, because refreshes come from
 * the file watcher's events while lookups may run on other threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.WCSLogger;
using Minoza.Audio.WCSCore.Util;

namespace Minoza.Audio.WCSCore.Plugin
{
    class PluginLoader : IDisposable
    {
        const string REG_KEY_WCS_INSTALL = @"Software\Minoza\WirelessCommunicationService\Install";
        const string REG_KEY_WD_INSTALL = @"Software\Minoza\ODMSR8\WirelessDownloader\Install";
        const string REG_NAME_PATH = @"Path";

        private static PluginLoader _onlyOneInstance = null;

        object syncObj = new object();
        DirectoryCatalog catalog = null;
        CompositionContainer container = null;
        string pluginsPath = string.Empty;

        [ImportMany(AllowRecomposition = true)]
        IEnumerable<Lazy<IWCSCommandPlugin, IWCSPluginMetadata>> commandPlugins = null;
        FileSystemWatcher watcher = null;

        /// <summary>
        /// The path must be resolved before composing and watching, because the catalog and the
        /// watcher both use pluginsPath.
        /// </summary>
        private PluginLoader()
        {
            GetPluginsPath();
            UpdatePlugins();
            StartPluginWatcher();
        }

        internal static PluginLoader Instance
        {
            get
            {
                if (_onlyOneInstance == null)
                {
                    _onlyOneInstance = new PluginLoader();
                }
                return _onlyOneInstance;
            }
        }

        private void GetPluginsPath()
        {
            string basePath = string.Empty;

            // Module type 0 reads the first install key; any other value reads the second.
            if ((int)SettingsManager.Instance.ModuleType == 0)
            {
                basePath = RegistryAccessor<string>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WCS_INSTALL, REG_NAME_PATH, "");
            }
            else
            {
                basePath = RegistryAccessor<string>.GetRegistryValue(RegType.HKEY_LOCAL_MACHINE, REG_KEY_WD_INSTALL, REG_NAME_PATH, "");
            }

            pluginsPath = Path.Combine(basePath, "plugins");
        }

        private void UpdatePlugins()
        {
            lock (syncObj)
            {
                try
                {
                    // The first call builds the catalog and container and composes this object.
                    // Later calls only rescan the folder.
                    if (catalog == null)
                    {
                        catalog = new DirectoryCatalog(pluginsPath);
                        container = new CompositionContainer(catalog);
                        container.ComposeParts(this);
                    }
                    else
                    {
                        // If a refresh fails with a CompositionException, the plugins composed
                        // earlier stay in use.
                        catalog.Refresh();
                    }
                }
                catch (CompositionException)
                {
                    // Keep an empty set when nothing has been composed yet
                    if (commandPlugins == null)
                    {
                        commandPlugins = new Lazy<IWCSCommandPlugin, IWCSPluginMetadata>[0];
                    }
                }
            }
        }

        internal IWCSCommandPlugin GetCommandPlugin(string methodName)
        {
            IWCSCommandPlugin enablePlugin = null;

            lock (syncObj)
            {
                // The first plugin whose metadata name matches, ignoring case, wins. An unmatched
                // name returns null.
                foreach (var plugin in commandPlugins)
                {
                    if (string.Compare(plugin.Metadata.MethodName, methodName, true) == 0)
                    {
                        // Lazy.Value creates the plugin object once and returns that same instance
                        // on later lookups.
                        enablePlugin = plugin.Value;
                        break;
                    }
                }
            }

            return enablePlugin;
        }

        private void StartPluginWatcher()
        {
            if (watcher != null)
            {
                return;
            }

            watcher = new FileSystemWatcher();
            watcher.Path = pluginsPath;
            // Any change, creation, deletion or rename of a .dll in the folder triggers a full
            // catalog refresh.
            watcher.NotifyFilter = NotifyFilters.LastAccess | NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.DirectoryName;
            watcher.Filter = "*.dll";

            watcher.Changed += new FileSystemEventHandler(watcher_Changed);
            watcher.Created += new FileSystemEventHandler(watcher_Changed);
            watcher.Deleted += new FileSystemEventHandler(watcher_Changed);
            watcher.Renamed += new RenamedEventHandler(watcher_Renamed);

            watcher.EnableRaisingEvents = true;
        }

        private void watcher_Changed(object source, FileSystemEventArgs e)
        {
            UpdatePlugins();
        }

        private void watcher_Renamed(object source, RenamedEventArgs e)
        {
            UpdatePlugins();
        }

        public void Dispose()
        {
            if (catalog != null)
            {
                catalog.Dispose();
            }

            if (container != null)
            {
                container.Dispose();
            }

            if (watcher != null)
            {
                watcher.Dispose();
            }
        }
    }
}
