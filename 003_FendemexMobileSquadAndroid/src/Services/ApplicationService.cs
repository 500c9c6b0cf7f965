using System;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Anyapp = Android.App.Application;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.Shared;

namespace Fendemex.Mobile.Squad.Android.Services
{
    public class ApplicationService : IApplication
    {
        public string GetCompany()
        {
            return GetAttribute<AssemblyCompanyAttribute>().Company;
        }

        public string GetCopyright()
        {
            return GetAttribute<AssemblyCopyrightAttribute>().Copyright;
        }

        public string GetConfiguration()
        {
            return GetAttribute<AssemblyConfigurationAttribute>().Configuration;
        }

        public string GetVersion()
        {
            Context context = Anyapp.Context;
            PackageInfo packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
            // Joins the package's version name and version code with a dot, so version name "2.1"
            // with code 15 gives "2.1.15".
            return string.Format("{0}.{1}", packageInfo.VersionName, packageInfo.VersionCode);
        }

        public string GetProductName()
        {
            return GetAttribute<AssemblyProductAttribute>().Product;
        }

        public string GetRuntimePlatform()
        {
            return "Android"; 
        }

        public void CloseApp()
        {
            Bootstrapper.Stop();

            MainActivity.Instance?.Finish();
        }

        private T GetAttribute<T>() where T : Attribute
        {
            // Reads the attribute from the assembly that declares this class; the as-cast yields
            // null when no attribute of type T is present.
            return GetType().Assembly.GetCustomAttribute(typeof(T)) as T;
        }
    }
}
