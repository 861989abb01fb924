/*
 * Turns a fastener schedule DTO into a view item, copying its priority, names and ids. Its nested
 * fastener details and schedule loads are converted into FastenerDetailItem and ScheduleLoadItem
 * objects. Both lists are filled once in the constructor, in the order the DTO enumerates them,
 * and are exposed as IEnumerable views over the internal lists.
 */
using System;
using System.Collections.Generic;

using LormeNix.BuilderProducts.BusinessLayer.Schedules;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
  public sealed class FastenerScheduleItem
  {
    readonly int _schedulePriority;
    readonly string _scheduleName;
    readonly string _applicationTypeName;
    readonly Guid _id;
    readonly Guid _materialsID;
    readonly List<FastenerDetailItem> _fastenerDetails = new List<FastenerDetailItem>();
    readonly List<ScheduleLoadItem> _scheduleLoads = new List<ScheduleLoadItem>();

    public FastenerScheduleItem(FastenerScheduleDTO fastenerScheduleDTO)
    {
      if (fastenerScheduleDTO == null)
      {
        throw new ArgumentNullException(nameof(fastenerScheduleDTO));
      }

      _schedulePriority = fastenerScheduleDTO.SchedulePriority;
      _scheduleName = fastenerScheduleDTO.ScheduleName;
      _applicationTypeName = fastenerScheduleDTO.ApplicationTypeName;
      _id = fastenerScheduleDTO.Id;
      _materialsID = fastenerScheduleDTO.MaterialsId;

      // Each nested DTO goes through the FastenerDetailItem constructor, so a null entry in
      // FastenerDetails throws ArgumentNullException there.
      foreach (FastenerDetailDTO fastenerDetailDTO in fastenerScheduleDTO.FastenerDetails)
      {
        _fastenerDetails.Add(new FastenerDetailItem(fastenerDetailDTO));
      }

      foreach (ScheduleLoadDTO scheduleLoadDTO in fastenerScheduleDTO.ScheduleLoads)
      {
        _scheduleLoads.Add(new ScheduleLoadItem(scheduleLoadDTO));
      }
    }

    public int SchedulePriority => _schedulePriority;

    public string ScheduleName => _scheduleName;

    public string ApplicationTypeName => _applicationTypeName;

    public Guid ID => _id;

    public Guid MaterialsId => _materialsID;

    public IEnumerable<FastenerDetailItem> FastenerDetails => _fastenerDetails;

    public IEnumerable<ScheduleLoadItem> ScheduleLoads => _scheduleLoads;
  }
}
