/*
 * Stand-in for Windows' COM+ catalog (Component Services), which these machines lack and Mono's
 * System.EnterpriseServices does not implement. It holds just what CapiControl calls:
 * Publish.RegisterAssembly / UnRegisterAssembly and RegistrationException. The catalog is a text
 * file in the user's application-data folder: one line per registered assembly, with its path and
 * its public COM-visible classes. CapiControl references this assembly instead of the framework's
 * System.EnterpriseServices when it is not built on Windows.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace System.EnterpriseServices
{
    /// <summary>
    /// The error of a registration that cannot be done.
    /// </summary>
    public sealed class RegistrationException : SystemException
    {
        public RegistrationException(string message)
            : base(message)
        {
        }
    }
}

namespace System.EnterpriseServices.Internal
{
    /// <summary>
    /// Registers assemblies in the catalog file and removes them from it.
    /// </summary>
    public class Publish
    {
        private static string CatalogPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ComPlus", "catalog.txt"); }
        }

        /// <summary>
        /// Loads the assembly and records it, with its public COM-visible classes; again: updates its entry.
        /// </summary>
        public void RegisterAssembly(string AssemblyPath)
        {
            Assembly assembly = Assembly.LoadFrom(AssemblyPath);
            string[] classes = assembly.GetExportedTypes().Where(type => type.IsClass && IsComVisible(type)).Select(type => type.FullName).ToArray();
            string[] catalog = ReadCatalog().Where(entry => !IsEntryOf(entry, assembly)).ToArray();
            Directory.CreateDirectory(Path.GetDirectoryName(CatalogPath));
            File.WriteAllLines(CatalogPath, catalog.Concat(new[] { assembly.FullName + "\t" + Path.GetFullPath(AssemblyPath) + "\t" + string.Join(";", classes) }));
        }

        /// <summary>
        /// Loads the assembly and removes its entry; throws RegistrationException when it has none.
        /// </summary>
        public void UnRegisterAssembly(string AssemblyPath)
        {
            Assembly assembly = Assembly.LoadFrom(AssemblyPath);
            string[] catalog = ReadCatalog();
            if (!catalog.Any(entry => IsEntryOf(entry, assembly)))
                throw new RegistrationException("The assembly " + assembly.FullName + " is not registered.");
            File.WriteAllLines(CatalogPath, catalog.Where(entry => !IsEntryOf(entry, assembly)));
        }

        private static string[] ReadCatalog()
        {
            return File.Exists(CatalogPath) ? File.ReadAllLines(CatalogPath) : new string[0];
        }

        private static bool IsEntryOf(string entry, Assembly assembly)
        {
            return entry.Split('\t')[0] == assembly.FullName;
        }

        private static bool IsComVisible(Type type)
        {
            ComVisibleAttribute visible = (ComVisibleAttribute)Attribute.GetCustomAttribute(type, typeof(ComVisibleAttribute), false)
                ?? (ComVisibleAttribute)Attribute.GetCustomAttribute(type.Assembly, typeof(ComVisibleAttribute));
            return visible == null || visible.Value;
        }
    }
}
