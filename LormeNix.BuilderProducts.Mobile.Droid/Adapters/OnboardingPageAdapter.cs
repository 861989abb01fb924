/*
 * Pages an onboarding pager through a fixed set of views built beforehand: each view is added to
 * the pager when needed, serves as its own page key, and is removed again when the pager drops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Support.V4.View;
using Android.Views;

using Java.Interop;

namespace LormeNix.BuilderProducts.Mobile.Droid.Adapters
{
    public sealed class OnboardingPageAdapter : PagerAdapter
    {
        private readonly List<View> _views;
        
        /// <summary>
        /// ToList enumerates the views once, so later changes to the source sequence do not change
        /// Count.
        /// </summary>
        public OnboardingPageAdapter(IEnumerable<View> views)
            => _views = views.ToList();

        public override int Count => _views.Count;

        public override bool IsViewFromObject(View view, Java.Lang.Object obj)
            => view == ((View)obj);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            View view = _views[position];
            container.JavaCast<ViewPager>().AddView(view);

            return view;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object view)
        {
            container.RemoveView((View)view);
        }
    }
}
