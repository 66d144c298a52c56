using System.Collections;
using System.Configuration.Install;
using Brarania.DocumentManagement.Install.Helper;

// Does an installer host's part for DocHelper: the context from the command line, then Install or Uninstall.
// Usage: DocHelperHost.exe [/u] TARGETDIR=<install folder ending in a separator> VERSION=<version>
class DocHelperHost
{
    static void Main(string[] args)
    {
        DocHelper helper = new DocHelper();
        helper.Context = new InstallContext(null, args);
        if (args.Length > 0 && args[0] == "/u")
        {
            helper.Uninstall(null);
        }
        else
        {
            helper.Install(new Hashtable());
        }
    }
}
