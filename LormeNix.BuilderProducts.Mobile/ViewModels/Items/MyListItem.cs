/*
 * Represents one product in a user's list, with its catalogue details, a thumbnail, a user-set
 * quantity and the time it was last viewed. The constructor copies the DTO fields and uses
 * PrettyPrintTimeSpan to turn the age of the view into a short text such as "(3 days ago)".
 * Quantity is the only property with a setter.
 */
using System;

using LormeNix.BuilderProducts.BusinessLayer.ProductLists;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
  public sealed class MyListItem
  {
    readonly Guid _id;
    readonly string _name;
    readonly string _description;
    readonly string _series;
    readonly string _group;
    readonly string _subgroup;
    int _containerQuantity;
    readonly byte[] _thumbnailData;

    readonly DateTime _viewedDate;
    readonly string _lastViewedText;
    int _quantity;

    public MyListItem(ProductListEntryDetailDTO productListEntryDTO, byte[] thumbnailData, int quantity, DateTime viewedDate)
    {
      if (productListEntryDTO == null)
      {
        throw new ArgumentNullException(nameof(productListEntryDTO));
      }

      _id = productListEntryDTO.Id;
      _name = productListEntryDTO.Name;
      _description = productListEntryDTO.Description;
      _series = productListEntryDTO.Series;
      _group = productListEntryDTO.ConnectorGroupName;
      _subgroup = productListEntryDTO.ConnectorSubgroupName;
      _containerQuantity = productListEntryDTO.ContainerQuantity;
      _thumbnailData = thumbnailData;

      _viewedDate = viewedDate;
      // Computed once from DateTime.Now at construction, so LastViewedText reflects the age at
      // that moment and does not advance while the item stays alive.
      _lastViewedText = PrettyPrintTimeSpan(DateTime.Now - _viewedDate);

      _quantity = quantity;
    }

    public Guid MaterialID => _id;
    public string Name => _name;
    public string Description => _description;
    public string Series => _series;
    public string Group => _group;
    public string Subgroup => _subgroup;
    public int ContainerQuantity => _containerQuantity;
    public byte[] ThumbnailData => _thumbnailData;
    public int Quantity
    {
      get => _quantity;
      set => _quantity = value;
    }
    public DateTime DateViewed => _viewedDate;
    public string LastViewedText => _lastViewedText;

    /// <summary>
    /// Picks one unit from the span's whole components: any day count uses days, weeks, months or
    /// years; otherwise hours are used, and otherwise minutes.
    /// </summary>
    public string PrettyPrintTimeSpan(TimeSpan span)
    {
      // The %d, %h and %m formats give the days, the hours within the day and the minutes within
      // the hour, so 1 day 5 hours yields days 1 and hours 5.
      int days = Convert.ToInt32(span.ToString("%d"));
      int hours = Convert.ToInt32(span.ToString("%h"));
      int minutes = Convert.ToInt32(span.ToString("%m"));

      string agoString;

      // Check to see if its a day
      if (days >= 1)
      {
        // If its less than a week show the exact number of days
        if (days <= 7)
        {
          string dayString = days > 1 ? "days" : "day";
          agoString = string.Format("({0} {1} ago)", days, dayString);
        }
        else
        {
          // convert to weeks
          double weeks = days / 7;

          // If its less than 4, just use weeks
          if (weeks < 4)
          {
            string weekString = weeks > 1 ? "weeks" : "week";
            agoString = string.Format("({0} {1} ago)", weeks, weekString);
          }
          else
          {
            // A month counts as four weeks: 28 days gives "(1 month ago)". 400 days gives 57 weeks
            // and 14 months, which becomes "(1 year ago)".
            double months = Math.Floor(weeks / 4);
            // If its less than a year use months
            if (months < 12)
            {
              string monthString = months > 1 ? "months" : "month";
              agoString = string.Format("({0} {1} ago)", months, monthString);
            }
            else
            {
              // convert to years
              double years = Math.Floor(months / 12);
              string yearString = years > 1 ? "years" : "year";
              agoString = string.Format("({0} {1} ago)", years, yearString);
            }
          }
        }
      }
      else if (hours >= 1)
      {
        string hourString = hours > 1 ? "hours" : "hour";
        agoString = string.Format("({0} {1} ago)", hours, hourString);
      }
      else
      {
        // A count of zero also takes the plural, so a span under a minute reads "(0 minutes ago)".
        string minuteString = minutes != 1 ? "minutes" : "minute";
        agoString = string.Format("({0} {1} ago)", minutes, minuteString);
      }

      return agoString;
    }
  }
}
