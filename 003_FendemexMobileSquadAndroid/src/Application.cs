/*
 * Android application entry class: once the platform's own OnCreate has run, it calls
 * Bootstrapper.Initialize, so logging, services and the database are ready before any activity
 * starts.
 */
using Android.App;
using Android.Runtime;
using Fendemex.Mobile.Squad.Shared;
using System;

namespace Fendemex.Mobile.Squad.Android
{
    [Application]
    public class Application : global::Android.App.Application
    {
        #region Public Constructors

        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion Public Constructors

        #region Public Methods

        public override void OnCreate()
        {
            base.OnCreate();

            Bootstrapper.Initialize();
        }

        #endregion Public Methods
    }
}
