/*
 * Gives tests a registry held in a fresh temporary folder. Create makes an application domain,
 * builds the object inside it and binds it there. Because the class is a MarshalByRefObject, every
 * later call on it (reads, writes, Run) executes in that domain. Bind sets a process-wide
 * environment variable, so the assembly attribute stops tests from running in parallel and racing
 * over it.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraraNia.Tests
{
    // Mono keeps the registry in the folder that MONO_REGISTRY_PATH names, read once per application
    // domain: each test gets a new folder and a domain bound to it, never the machine's registry.
    public class RegistryFolder : MarshalByRefObject
    {
        public const string DmsKey = "Software\\BraraNia\\OneSite\\DMS";

        public string Folder;
        public AppDomain Domain;

        public static RegistryFolder Create()
        {
            string folder = NewFolder();
            // The domain reuses this domain's setup, so it finds the same test assemblies and base
            // directory.
            AppDomain domain = AppDomain.CreateDomain(folder, null, AppDomain.CurrentDomain.SetupInformation);
            RegistryFolder registry = (RegistryFolder)domain.CreateInstanceAndUnwrap(typeof(RegistryFolder).Assembly.FullName, typeof(RegistryFolder).FullName);
            registry.Bind(folder);
            registry.Domain = domain;
            return registry;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            return folder;
        }

        public void Bind(string folder)
        {
            Folder = folder;
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", folder);
            // The first registry access fixes the folder for this domain, so it is made while the
            // variable still names this folder, before another test changes it.
            Registry.LocalMachine.OpenSubKey("Software");
        }

        public object Value(string key, string name)
        {
            using (RegistryKey found = Registry.LocalMachine.OpenSubKey(key))
            {
                // A missing key gives null here, and GetValue gives null for a missing value.
                return found == null ? null : found.GetValue(name);
            }
        }

        public void SetValue(string key, string name, string value)
        {
            // CreateSubKey opens the key, creating it and its parents when absent.
            using (RegistryKey created = Registry.LocalMachine.CreateSubKey(key))
            {
                created.SetValue(name, value);
            }
        }

        public bool ClassesRootHas(string key)
        {
            using (RegistryKey found = Registry.ClassesRoot.OpenSubKey(key))
            {
                return found != null;
            }
        }

        // A program built beside the tests.
        public static string Bin(string program)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program);
        }

        public void Run(string program, params string[] args)
        {
            // Runs the program's Main in the current domain, which is the registry domain when
            // called through the proxy, and returns only after Main does.
            AppDomain.CurrentDomain.ExecuteAssembly(Bin(program), args);
        }
    }
}
