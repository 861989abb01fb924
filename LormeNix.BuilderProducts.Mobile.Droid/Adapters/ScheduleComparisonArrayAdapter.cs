using System;

using Android.Content;
using Android.Views;
using Android.Widget;

using LormeNix.BuilderProducts.Mobile.ViewModels;

namespace LormeNix.BuilderProducts.Mobile.Droid.Adapters
{
    /// <summary>
    /// One row per fastener schedule comparison, with its load differences for the selected species.
    /// </summary>
    public sealed class ScheduleComparisonArrayAdapter : BaseAdapter
    {
        private static readonly string _fastenersText = "Fasteners: ";
        private static readonly string _referenceFastenersText = "Reference Fasteners: ";

        private readonly Context _context;
        private readonly DualSpecificationViewModel _dualSpecificationViewModel;

        public ScheduleComparisonArrayAdapter(Context context, DualSpecificationViewModel dualSpecificationViewModel)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _dualSpecificationViewModel = dualSpecificationViewModel ?? throw new ArgumentNullException(nameof(dualSpecificationViewModel));
        }

        public override int Count => _dualSpecificationViewModel.FastenerScheduleComparisons.Count;

        public override Java.Lang.Object GetItem(int position) => position;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = _dualSpecificationViewModel.FastenerScheduleComparisons[position];
            // Filters before LoadDifferences is read below, so the table always matches the
            // currently selected species. That way NotifyDataSetChanged alone refreshes rows after
            // a species change.
            item.FilterLoadComparisonsBySpecies(_dualSpecificationViewModel.SelectedMaterialSpecies);

            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            View rootView = inflater.Inflate(Resource.Layout.listitem_schedule_comparison, parent, false);

            rootView.FindViewById<TextView>(Resource.Id.scheduleComparisonNameTextView).Text = item.ScheduleName;
            rootView.FindViewById<TextView>(Resource.Id.scheduleComparisonFastenersTextView).Text = _fastenersText + item.FastenerDetails;
            rootView.FindViewById<TextView>(Resource.Id.scheduleComparisonReferenceFastenersTextView).Text = _referenceFastenersText + item.CompetitorFastenerDetails;

            var loadsLayout = rootView.FindViewById<TableLayout>(Resource.Id.scheduleComparisonLoadsTableLayout);
            // One table row per load difference, in column order: species, direction, duration,
            // product load, reference load, percent difference.
            foreach (var load in item.LoadDifferences)
            {
                var loadRow = new TableRow(_context);
                loadRow.AddView(ColumnText(load.WoodSpecies));
                loadRow.AddView(ColumnText(load.LoadDirection));
                loadRow.AddView(ColumnText(load.LoadDuration));
                // A null load value gives a null string, which leaves that cell empty.
                loadRow.AddView(ColumnText(load.LoadValue?.ToString()));
                loadRow.AddView(ColumnText(load.CompetitorLoadValue?.ToString()));
                loadRow.AddView(ColumnText(load.LoadPercentDifference));
                loadsLayout.AddView(loadRow);
            }

            return rootView;
        }

        private TextView ColumnText(string text)
        {
            return new TextView(_context)
            {
                Text = text
            };
        }
    }
}
