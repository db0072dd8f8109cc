using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace GALMEZA.Library
{

  /// <summary>
  /// Provides information about the entry assembly.
  /// </summary>
  public class MyAssembly
  {
    #region Enum

    /// <summary>
    /// Platform of the current process.
    /// </summary>
    public enum ProcessPlatform {
      /// <summary>
      /// A Common Language Runtime 32Bit Process.
      /// </summary>
      CLR32Bit,
      /// <summary>
      /// A Common Language Runtime 64Bit Process.
      /// </summary>
      CLR64Bit,
      /// <summary>
      /// A Unknown Platform Process.
      /// </summary>
      Unknown
    };

    #endregion


    #region Constructor

    private MyAssembly()
    {
    }

    #endregion


    #region Get Assembly Info



    /// <summary>
    /// Get this platform process: 32bit, 64bit
    /// </summary>
    public static ProcessPlatform GetCurrentProcessPlatform()
    {
      // IntPtr.Size is the pointer width of the running process, not of the operating system, so a
      // 32-bit process on a 64-bit Windows reports CLR32Bit.
      switch (IntPtr.Size) {
        case 4:
          return ProcessPlatform.CLR32Bit;
        case 8:
          return ProcessPlatform.CLR64Bit;
        default:
          return ProcessPlatform.Unknown;
      }
    }


    /// <summary>
    /// Gets the assembly title.
    /// </summary>
    /// <returns>The assembly title or an empty string.</returns>
    public static string GetAssemblyTitle()
    {
      // GetEntryAssembly returns null when the code is hosted from unmanaged code, so this method
      // alone checks for null and then falls back to an empty title.
      Assembly assembly = Assembly.GetEntryAssembly();
      if (assembly != null) {
        // Inherited attributes are included, and the first AssemblyTitleAttribute found wins.
        Object[] customAttributes = assembly.GetCustomAttributes(true);
        foreach (Object customAttribute in customAttributes) {
          if (customAttribute is AssemblyTitleAttribute)
            return ((AssemblyTitleAttribute)customAttribute).Title;
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the assembly name.
    /// </summary>
    /// <returns>The assembly name.</returns>
    public static string GetAssemblyName()
    {
      // Unlike GetAssemblyTitle, there is no null check here, so an unmanaged host makes this
      // throw NullReferenceException.
      return Assembly.GetEntryAssembly().GetName().Name;
    }

    /// <summary>
    /// Gets the assembly copyright.
    /// </summary>
    /// <returns>The assembly copyright.</returns>
    public static string GetAssemblyCopyright()
    {
      Assembly assembly = Assembly.GetEntryAssembly();
      // Without a null check on the entry assembly this throws when no managed entry assembly
      // exists.
      Object[] customAttributes = assembly.GetCustomAttributes(true);
      foreach (Object customAttribute in customAttributes) {
        if (customAttribute is AssemblyCopyrightAttribute)
          return ((AssemblyCopyrightAttribute)customAttribute).Copyright;
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the assembly description.
    /// </summary>
    /// <returns>The assembly description.</returns>
    public static string GetAssemblyDescription()
    {
      Assembly assembly = Assembly.GetEntryAssembly();
      Object[] customAttributes = assembly.GetCustomAttributes(true);
      foreach (Object customAttribute in customAttributes) {
        if (customAttribute is AssemblyDescriptionAttribute)
          return ((AssemblyDescriptionAttribute)customAttribute).Description;
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the assembly company.
    /// </summary>
    /// <returns>The assembly company.</returns>
    public static string GetAssemblyCompany()
    {
      Assembly assembly = Assembly.GetEntryAssembly();
      Object[] customAttributes = assembly.GetCustomAttributes(true);
      foreach (Object customAttribute in customAttributes) {
        if (customAttribute is AssemblyCompanyAttribute)
          return ((AssemblyCompanyAttribute)customAttribute).Company;
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the assembly product.
    /// </summary>
    /// <returns>The assembly product.</returns>
    public static string GetAssemblyProduct()
    {
      Assembly assembly = Assembly.GetEntryAssembly();
      Object[] customAttributes = assembly.GetCustomAttributes(true);
      foreach (Object customAttribute in customAttributes) {
        if (customAttribute is AssemblyProductAttribute)
          return ((AssemblyProductAttribute)customAttribute).Product;
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the assembly configuration.
    /// </summary>
    /// <returns>The assembly configuration.</returns>
    public static string GetAssemblyConfiguration()
    {
      Assembly assembly = Assembly.GetEntryAssembly();
      Object[] customAttributes = assembly.GetCustomAttributes(true);
      foreach (Object customAttribute in customAttributes) {
        if (customAttribute is AssemblyConfigurationAttribute)
          return ((AssemblyConfigurationAttribute)customAttribute).Configuration;
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the assembly version.
    /// </summary>
    /// <returns>The assembly version.</returns>
    public static string GetAssemblyVersion(string format) { //{0}.{1}.{2}.{3}
      // Falls back to the assembly that holds this library when there is no entry assembly, so the
      // version can come from the library instead of the application.
      Assembly assembly = Assembly.GetEntryAssembly();
      if (assembly == null) {
        assembly = Assembly.GetExecutingAssembly();
      }
      System.Version Version = assembly.GetName().Version;
      return string.Format(format, Version.Major, Version.Minor, Version.Build, Version.Revision);
    }

    /// <summary>
    /// Gets the assembly version.
    /// </summary>
    /// <returns>The assembly version.</returns>
    public static string GetAssemblyVersion()
    {
      return GetAssemblyVersion("{0}.{1}.{2}.{3}");
    }

    /// <summary>
    /// Gets the help path
    /// </summary>
    /// <returns></returns>
    public static string GetHelpPath()
    {
      // The help file is expected next to the executable; this single place can be changed to move
      // it.
      return GetAssemblyPath();
    }

    /// <summary>
    /// Gets the application path.
    /// </summary>
    /// <returns>The application directory.</returns>
    public static string GetAssemblyPath()
    {
      // Location is the full path of the loaded file, and Path.GetDirectoryName strips the file
      // name from it.
      string location = Assembly.GetEntryAssembly().Location;
      return Path.GetDirectoryName(location);
    }

    /// <summary>
    /// Gets the namespace help name
    /// </summary>
    /// <returns></returns>
    public static string GetHelpNameSpace()
    {
      // A .hlp file is preferred over a .chm file with the same name when both exist.
      string HlpFilePath = string.Format(@"{0}\{1}.hlp", GetHelpPath(), MyAssembly.GetAssemblyName());
      string ChmFilePath = string.Format(@"{0}\{1}.chm", GetHelpPath(), MyAssembly.GetAssemblyName());

      if (File.Exists(HlpFilePath))
        return HlpFilePath;

      // The .chm path is returned even if that file does not exist, so callers must cope with a
      // missing file.
      return ChmFilePath;
    }
    #endregion


    #region Support on Web

    /// <summary>
    /// Show application information on internet by default browser.
    /// </summary>
    public static void ShowAppInfoOnWEB()
    {
      try {
        // Process.Start with an http address opens the default browser; any failure, such as no
        // browser being registered, is ignored.
        System.Diagnostics.Process.Start(GetHttpAddressOnAppInfoOnWEB());
      }
      catch {
      }
    }


    private static string GetHttpAddressOnAppInfoOnWEB()
    {
      // The assembly name and version are inserted without URL encoding, so a name with '&' or
      // spaces would change the query.
      return string.Format(
        "http://www.vendor.example/support/WebSupport/FrmVersions.aspx?AssemblyName={0}&AssemblyVersion={1}",
        GetAssemblyName(),
        GetAssemblyVersion()
        );
    }


    #endregion

    #region ResourceAssemblies
    /// <summary>
    /// Vrátí ikonu ze zdroje
    /// </summary>
    /// <param name="assembly">Assembly, která se má hledat ve FullJmeSouboru</param>
    /// <param name="iconName">Hledaný název ikony</param>
    /// <returns>The icon or null</returns>
    public static Icon GetAssemblyIcon(Assembly assembly, string iconName)
    {
      // Matching is by name suffix, so "app.ico" also matches "Namespace.Folder.app.ico".
      string SearchedName = GetResourceFullName(assembly, iconName);
      if (string.IsNullOrEmpty(SearchedName))
        return null;
      // The stream is passed to Icon and not disposed here.
      return new Icon(assembly.GetManifestResourceStream(SearchedName));
    }

    /// <summary>
    /// Vrátí úplný název zdroje.
    /// </summary>
    /// <param name="assembly">Assembly, v níž se mají hledat zadané zdroje.</param>
    /// <param name="name">Název zdroje, ve formátu [[namespace.]path.]filename</param>
    /// <returns>Úplný název hledaného zdroje</returns>
    private static string GetResourceFullName(Assembly assembly, string name)
    {
      foreach (string ResourceName in assembly.GetManifestResourceNames()) {
        // The first resource whose name ends with the given text is returned, in the order
        // GetManifestResourceNames gives. Because the comparison ignores case, a short name can
        // match the wrong resource.
        if (ResourceName.EndsWith(name, StringComparison.CurrentCultureIgnoreCase)) {
          return ResourceName;
        }
      }
      return null;
    }





    #endregion
  }
}
