/*
 * Onboarding walkthrough: a ViewPager with three information pages built by CreateView and a
 * fourth page for choosing a region. Previous and Next move the pager one page at a time. On the
 * last page the Next button becomes Finish by swapping its click handler, and PageScrolled keeps
 * the page label and button in step when the user swipes. Finish saves the chosen region to
 * UserDataManager and raises ContinueButtonClicked. Skip asks for confirmation and raises the same
 * event while leaving the saved region unchanged.
 */
#nullable enable
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Droid.Adapters;
using System;
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    public sealed class OnboardingFragment : Fragment
    {
        //
        // Events
        //
        public event EventHandler? ContinueButtonClicked;

        //
        // Fields
        //
        readonly UserDataManager _userDataManager;
        /// <summary>
        /// Kept as a field because the button handlers move it and read its current page.
        /// </summary>
        ViewPager? _viewPager;
        TextView? _pageCount;
        Button? _nextButton;
        /// <summary>
        /// Region page, held so Finish can read its radio buttons.
        /// </summary>
        View? _regionView;
        RadioButton? _usRadioButton;
        RadioButton? _canadaRadioButton;

        private static readonly string _welcomeTitle = "Welcome";
        private static readonly string _welcomeText = "LormeNix offers thousands of products specifically engineered for every type of building application. This tool will help you find what you need, when you need it!";
        private static readonly string _browserTitle = "Product Browser";
        private static readonly string _browserText = "Use our powerful cloud-based search to explore always up-to-date information about LormeNix Builders Products";
        private static readonly string _myListTitle = "My List";
        private static readonly string _myListText = "Creating and sharing a list of products with others is quick and easy!";
        private static readonly string _skipAlertTitle = "Attention";
        private static readonly string _skipAlertText = "The region will be set to {0} and can be changed on the About page.";

        /// <summary>
        /// Background colours for the three information pages, in page order.
        /// </summary>
        static readonly Color _blueColor = Color.Rgb(0, 112, 236);
        static readonly Color _orangeColor = Color.Rgb(242, 100, 48);
        static readonly Color _purpleColor = Color.Rgb(103, 97, 168);

        //
        // Constructors
        //
        public OnboardingFragment(UserDataManager userDataManager)
        {
            _userDataManager = userDataManager;
        }

        //
        // Methods
        //
        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            //
            // View Setup
            //

            var view = inflater.Inflate(Resource.Layout.fragment_onboarding, container, false);

            _viewPager = view.FindViewById<ViewPager>(Resource.Id.viewPager);
            // The region page is inflated on its own, apart from CreateView, so its radio buttons
            // can be stored in fields.
            _regionView = inflater.Inflate(Resource.Layout.layout_onboarding_page4, container, false);
            _usRadioButton = _regionView.FindViewById<RadioButton>(Resource.Id.usRadioButton);
            _canadaRadioButton = _regionView.FindViewById<RadioButton>(Resource.Id.canadaRadioButton);
            Button previousButton = view.FindViewById<Button>(Resource.Id.previousButton);
            _nextButton = view.FindViewById<Button>(Resource.Id.nextButton);
            Button skipButton = view.FindViewById<Button>(Resource.Id.skipButton);
            _pageCount = view.FindViewById<TextView>(Resource.Id.pageCountText);

            // Pre-checks the saved region; any other region value leaves both buttons unchecked.
            switch (_userDataManager.DesignRegion)
            {
                case Common.GeneralProperties.DesignRegion.US:
                    _usRadioButton.Checked = true;
                    break;
                case Common.GeneralProperties.DesignRegion.Canada:
                    _canadaRadioButton.Checked = true;
                    break;
            }

            // Four pages, so the last index is 3 and Finish appears there.
            _viewPager.Adapter = new OnboardingPageAdapter(
                    new List<View>
                    {
                        CreateView(inflater, _welcomeTitle, _welcomeText, _blueColor, Resource.Drawable.lormenix_logo, _viewPager),
                        CreateView(inflater, _browserTitle, _browserText, _orangeColor, Resource.Drawable.browser_screen, _viewPager),
                        CreateView(inflater, _myListTitle, _myListText, _purpleColor, Resource.Drawable.mylist_screen, _viewPager),
                        _regionView
                    });
            // Lets swipes, not only button presses, update the label and the Next/Finish state.
            _viewPager.PageScrolled += ViewPager_PageScrolled;

            previousButton.Click += PreviousButton_Click;
            _nextButton.Click += NextButton_Click;
            skipButton.Click += SkipButton_Click;

            return view;
        }
        public void Skip()
        {
            //
            // Display Skip alert. Call back to the parent activity if ok is clicked
            //
            var skipAlert = new AlertDialog.Builder(Context!);
            skipAlert.SetTitle(_skipAlertTitle);
            // The message names the current saved region, which is what stays in effect if the
            // user confirms.
            skipAlert.SetMessage(string.Format(_skipAlertText, _userDataManager.DesignRegion));
            // OK continues without saving the radio selection, so the saved region is left as it
            // was.
            skipAlert.SetPositiveButton("OK", (senderAlert, eAlert) => ContinueButtonClicked?.Invoke(this, EventArgs.Empty));
            skipAlert.SetNegativeButton("Cancel", (senderAlert, eAlert) => { /* Do nothing */ });
            skipAlert.Create().Show();
        }

        /// <summary>
        /// The container only supplies layout parameters; false keeps the page unattached so the
        /// adapter can add it.
        /// </summary>
        View CreateView(LayoutInflater layoutInflater, string title, string description, Color color, int imageid, ViewGroup? container)
        {
            var view = layoutInflater.Inflate(Resource.Layout.layout_onboarding, container, false);

            var mainLayout = view.FindViewById<LinearLayout>(Resource.Id.mainLayout);
            mainLayout.SetBackgroundColor(color);

            var imageView = view.FindViewById<ImageView>(Resource.Id.imageView);
            imageView.SetImageResource(imageid);

            var titleView = view.FindViewById<TextView>(Resource.Id.titleText);
            titleView.Text = title;

            var descriptionView = view.FindViewById<TextView>(Resource.Id.descriptionText);
            descriptionView.Text = description;

            return view;
        }

        void NextButton_Click(object? sender, EventArgs e)
        {
            // Moves one page forward, then checks whether the pager has reached the last page.
            _viewPager?.ArrowScroll((int)FocusSearchDirection.Forward);

            if (_viewPager?.CurrentItem == _viewPager?.Adapter?.Count - 1 && _nextButton != null)
            {
                _nextButton.Text = "Finish";
                // The new handler is added before the old one is removed, so the button keeps a
                // single active click action.
                _nextButton.Click += FinishButton_Click;
                _nextButton.Click -= NextButton_Click;
            }
        }

        void PreviousButton_Click(object? sender, EventArgs e)
        {
            _viewPager?.ArrowScroll((int)FocusSearchDirection.Backward);

            // Count - 2 is the page before the last, reached by stepping back from the last page.
            if (_viewPager?.CurrentItem == _viewPager?.Adapter?.Count - 2 && _nextButton != null)
            {
                _nextButton.Text = "Next";
                _nextButton.Click -= FinishButton_Click;
                _nextButton.Click += NextButton_Click;
            }
        }

        void ViewPager_PageScrolled(object? sender, ViewPager.PageScrolledEventArgs e)
        {
            if (_pageCount != null)
            {
                // One-based label, for example "2/4" on the second page.
                _pageCount.Text = $"{_viewPager!.CurrentItem + 1}/{_viewPager.Adapter?.Count}";
            }

            // Acts only when the scroll's leftmost page is the current page; the Text checks stop
            // the handler swap from repeating on later scroll callbacks.
            if (e.Position == _viewPager!.CurrentItem)
            {
                if (_viewPager?.CurrentItem == _viewPager.Adapter!.Count - 2 && _nextButton != null)
                {
                    if (_nextButton.Text != "Next")
                    {
                        _nextButton.Text = "Next";
                        _nextButton.Click -= FinishButton_Click;
                        _nextButton.Click += NextButton_Click;
                    }
                }

                if (_viewPager?.CurrentItem == _viewPager.Adapter.Count - 1 && _nextButton != null)
                {
                    if (_nextButton.Text != "Finish")
                    {
                        _nextButton.Text = "Finish";
                        _nextButton.Click += FinishButton_Click;
                        _nextButton.Click -= NextButton_Click;
                    }
                }
            }
        }

        void SkipButton_Click(object? sender, EventArgs e)
        {
            Skip();
        }
        void FinishButton_Click(object? sender, EventArgs e)
        {
            //
            // Save region
            //
            if (_usRadioButton!.Checked)
            {
                _userDataManager.DesignRegion = Common.GeneralProperties.DesignRegion.US;
            }
            else if (_canadaRadioButton!.Checked)
            {
                _userDataManager.DesignRegion = Common.GeneralProperties.DesignRegion.Canada;
            }

            ContinueButtonClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
