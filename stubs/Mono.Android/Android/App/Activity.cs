// Stand-in for Android.App's activity and application: the activity's window and content view, its intent, options menu,
// back key and results; started activities and permission requests are recorded and printed by the host.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public class Application : Context
    {
        public static Context Context => Host.Application;
    }

    public class Activity : Context
    {
        public Activity()
        {
            Window = new Window(this);
        }

        public Window Window { get; }

        public Intent Intent { get; set; }

        public string Title { get; set; }

        public bool IsFinishing { get; private set; }

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public MenuInflater MenuInflater => new MenuInflater(this);

        internal IMenu OptionsMenu { get; private set; }

        internal void Create()
        {
            Window.Attached = true;
            OnCreate(null);
            InvalidateOptionsMenu();
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public void SetContentView(int layoutResID)
        {
            ((ViewGroup)Window.DecorView).RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, (ViewGroup)Window.DecorView, true);
        }

        public void SetContentView(View view)
        {
            ((ViewGroup)Window.DecorView).RemoveAllViews();
            view.LayoutParameters = view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            ((ViewGroup)Window.DecorView).AddView(view);
        }

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>Builds the options menu again.</summary>
        public void InvalidateOptionsMenu()
        {
            var menu = new Menu();
            OptionsMenu = OnCreateOptionsMenu(menu) && OnPrepareOptionsMenu(menu) ? menu : new Menu();
        }

        public virtual void OnBackPressed() => Finish();

        /// <summary>
        /// This only records the intent through the host: no activity is started and
        /// OnActivityResult is never called, unlike Android.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode) => Host.Started(intent, requestCode);

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public void Finish()
        {
            if (!IsFinishing)
            {
                IsFinishing = true;
                Window.Attached = false;
                Host.Print("[activity] finished");
            }
        }
    }
}
