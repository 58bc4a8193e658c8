/*
 * Handles the result of a runtime permission request. When the request code is the main view's
 * write-external-storage code and every permission was granted, it fetches the file named by Tag
 * through the view model's API service and offers it in an app chooser. Tag, ViewContext and
 * ViewModel must be set before the system calls back. A null ViewModel ends the work silently, and
 * ViewContext supplies the package name for the FileProvider authority and the package manager.
 * The fetch runs on a background task with the view model's loading state around it, and each
 * failure path ends in an alert.
 */
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Runtime;
using Java.IO;
using Java.Lang;
using Mvx = MvvmCross.Mvx;
using MvvmCrossLib.Helper.Logs;
using DorroTra.Core.Interfaces;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;
using DorroTra.Core.ViewModels;
using Task = System.Threading.Tasks.Task;
using IOException = Java.IO.IOException;

using Android.Support.V4.App;
using Android.Support.V4.Content;

namespace DorroTra.Android.Adapters
{
    public class OnRequestPermissionsResultCallback : Object, ActivityCompat.IOnRequestPermissionsResultCallback
    {
        /// <summary>
        /// Identifier handed to CacheFile; it picks the file that is fetched and opened.
        /// </summary>
        public string Tag
        {
            get;
            set;
        }

        public Context ViewContext
        { 
            get;
            set;
        }

        public CustomerBaseViewModel ViewModel
        {
            get;
            set;
        }

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Results for any other request code are left for other handlers.
            if(Views.MainView.RequestCodeWriteExternalStorage != requestCode)
                return;

            // A denied or interrupted request gets a permission alert and nothing is fetched.
            if(!HasAllPermissionsGranted(grantResults))
            {
                Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.OrdersAlertPermission);
                
                return;
            } 
            
            Task.Run(async () =>
            {
                if(ViewModel == null)
                    return;

                // Loading is switched on while the file is fetched and off before the viewer is
                // launched, or when the fetch fails.
                ViewModel.SetLoadingDelayed();

                try
                {
                    var file = await ViewModel.ApiService.CacheFile(Tag);
                
                    ViewModel.SetLoadingDelayed(false);

                    // Null or empty means the file could not be fetched or saved.
                    if(!string.IsNullOrEmpty(file))
                    {
                        var javaFile = new File(file);

                        var intent = new Intent(Intent.ActionView);

                        // FileProvider only accepts an authority declared by a provider in the
                        // app's manifest; here it is the package name with ".provider" appended.
                        var uriFromFile = FileProvider.GetUriForFile(ViewContext, ViewContext?.PackageName + ".provider", javaFile);

                        // Without this flag the receiving app could not read the content URI it is
                        // handed.
                        intent.AddFlags(ActivityFlags.GrantReadUriPermission);

                        intent.SetData(uriFromFile);

                        var chooserIntent = Intent.CreateChooser(intent, Strings.TitleSelectAppToOpenInvoice);

                        // The inner intent is checked rather than the chooser, because a chooser
                        // intent always resolves to the system chooser; the check tells whether
                        // any viewer is installed.
                        if(intent.ResolveActivity(ViewContext?.PackageManager) != null)
                            ViewContext?.StartActivity(chooserIntent);
                        else
                            Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.AlertNoPdfViewer);
                    }
                    else
                        Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.SomethingWentWrong);
                }
                catch(System.Exception exception)
                {
                    // Loading is switched off here too, so a failed fetch does not leave the
                    // indicator showing.
                    Logs.LogError(exception.Message);

                    ViewModel.SetLoadingDelayed(false);

                    Mvx.IoCProvider?.Resolve<IUserInteraction>()?.Alert(Strings.SomethingWentWrong);
                }
            });
        }

		/// <summary>
		/// A null or empty result array (an interrupted request) counts as not granted. Otherwise
		/// no entry may be Denied.
		/// </summary>
		private static bool HasAllPermissionsGranted(Permission[] grantResults)
        {
            // For { Granted, Granted } the result is true and for { Granted, Denied } it is false.
            // For null, ?.Length gives null, and null > 0 is false.
            return grantResults?.Length > 0 && grantResults.All(grantResult => grantResult != Permission.Denied);
		}
    }
}
