using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Belrinia.PlugIns
{
    /// <summary>
    /// Loads the tab pages that assemblies in a folder offer and adds them to the parent form.
    /// </summary>
    public static class PlugIns
    {
        private static List<TabPage> plugIns;
        private static CapiControl.MainForm parentForm;

        /// <summary>
        /// Starts with an empty list of plug-ins.
        /// </summary>
        public static void InitPlugIns()
        {
            PlugIns.plugIns = new List<TabPage>();
        }

        /// <summary>
        /// Keeps the form whose modulesTabControl receives the plug-ins' tab pages.
        /// </summary>
        public static void SetParentForm(CapiControl.MainForm form)
        {
            PlugIns.parentForm = form;
        }

        /// <summary>
        /// Creates every public, non-abstract TabPage subclass with a parameterless constructor
        /// found in the assemblies of <paramref name="folder"/> (null: the program's folder) that
        /// match <paramref name="searchPattern"/> (null: "*.dll").
        /// </summary>
        public static void loadPlugIns(String folder, String searchPattern, Boolean addToParentForm)
        {
            foreach (String file in Directory.GetFiles(folder ?? AppDomain.CurrentDomain.BaseDirectory, searchPattern ?? "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetExportedTypes();
                }
                catch (BadImageFormatException)
                {
                    // No .NET assembly
                    continue;
                }

                foreach (Type type in types)
                {
                    if (!type.IsSubclassOf(typeof(TabPage)) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
                        continue;

                    TabPage plugIn = (TabPage)Activator.CreateInstance(type);
                    PlugIns.plugIns.Add(plugIn);
                    if (addToParentForm)
                        PlugIns.parentForm.modulesTabControl.TabPages.Add(plugIn);
                }
            }
        }
    }
}
