/*
 * Pairs a connector group with the Uri of its image as read-only data; neither value is checked,
 * so a null Uri is kept as null.
 */
using System;
using LormeNix.BuilderProducts.Common.ConnectorGroups;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductImages
{
    public sealed class GroupImageDTO
    {
        #region Constructors
        public GroupImageDTO(ConnectorGroup group, Uri uri)
        {
            Group = group;
            Uri = uri;
        }
        #endregion

        #region Properties
        public ConnectorGroup Group { get; }

        public Uri Uri { get; }

        #endregion
    }
}
