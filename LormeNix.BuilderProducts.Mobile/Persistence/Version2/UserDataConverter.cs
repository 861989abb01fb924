/*
 * Reads and writes the schema 2 layout, which is schema 1 plus recently viewed products. The
 * header holds a UInt16 version, a bool first-launch flag, three UInt32 counts (search history, My
 * List, recently viewed), an Int32 design region and the species string. The body then holds
 * search entries (string, Int64 binary date), My List entries (16 GUID bytes, UInt32 quantity) and
 * recently viewed entries (16 GUID bytes, Int64 binary date), in that order. Each count has to sit
 * in the header before its entries because the reader loops on it, and the writer and reader must
 * list fields in the same sequence. The last-opened version is not stored.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using System;
using LormeNix.BuilderProducts.Mobile.Models;

namespace LormeNix.BuilderProducts.Mobile.Persistence.Version2
{
    /// <summary>
    /// Converts UserData class to and from byte arrays. This is to help with saving/loading UserData files where
    /// compatibility between older versions of the schema must be retained.
    /// </summary>
    public sealed class UserDataConverter : BaseUserDataConverter
    {
        /// <summary>
        /// Converts UserData to Version 2 schema files
        /// </summary>
        public override byte[] GetUserDataBytes(UserData userData)
        {
            // A UserData with any other version produces an empty array, which UserDataLoader
            // still compresses and writes.
            List<byte> bytes = new List<byte>();

            // Only convert this class if it has desired version of 2
            if (userData.Version == 2)
            {
                bytes.AddRange(GetBytes(userData.Version));
                bytes.AddRange(GetBytes(userData.FirstLaunch));
                bytes.AddRange(GetBytes((uint)userData.SearchHistoryModels.Count));
                bytes.AddRange(GetBytes((uint)userData.MyListModels.Count));
                // The third count sits between the My List count and the design region; the reader
                // expects it in exactly this position.
                bytes.AddRange(GetBytes((uint)userData.RecentViewedEntryModels.Count));
                bytes.AddRange(GetBytes((int)userData.DesignRegion));
                bytes.AddRange(GetBytes(userData.SelectedMaterialSpecies));

                foreach (SearchHistoryEntryModel searchHistoryEntryModel in userData.SearchHistoryModels)
                {
                    bytes.AddRange(GetBytes(searchHistoryEntryModel.SearchText));
                    // ToBinary keeps the DateTimeKind, so a local time is restored as local time.
                    bytes.AddRange(GetBytes(searchHistoryEntryModel.SearchDateTime.ToBinary()));
                }

                foreach (MyListEntryModel myListEntryModel in userData.MyListModels)
                {
                    bytes.AddRange(myListEntryModel.MaterialID.ToByteArray());
                    // The quantity is stored unsigned; in the default unchecked context a negative
                    // value wraps here and wraps back on read.
                    bytes.AddRange(GetBytes((uint)myListEntryModel.Quantity));
                }
                foreach (RecentViewedEntryModel recentViewedEntryModel in userData.RecentViewedEntryModels)
                { 
                    // Guid.ToByteArray yields exactly 16 bytes, which the reader passes straight
                    // to new Guid(byte[]).
                    bytes.AddRange(recentViewedEntryModel.ProductId.ToByteArray());
                    bytes.AddRange(GetBytes(recentViewedEntryModel.ViewedDateTime.ToBinary()));
                }
            }

            return bytes.ToArray();
        }

        /// <summary>
        /// Converts a Version 2 schema file into a UserData class
        /// </summary>
        public override UserData GetUserDataFromBytes(byte[] userDataBytes)
        {
            UserData userData = null;

            // Fewer than two bytes cannot hold the version header.
            if (userDataBytes != null && userDataBytes.Length > 1)
            {
                using (var stream = new MemoryStream(userDataBytes))
                using (var reader = new BigEndianBinaryReader(stream))
                {
                    ushort version = reader.ReadUInt16();

                    // Bytes carrying any other version leave the result null.
                    if (version == 2)
                    {
                        var firstLaunch = reader.ReadBoolean();
                        uint searchHistoryCount = reader.ReadUInt32();
                        uint myListCount = reader.ReadUInt32();
                        // This count must be read before the design region because the writer put
                        // it there.
                        uint recentlyViewedCount = reader.ReadUInt32();
                        DesignRegion designRegion = (DesignRegion)reader.ReadInt32();
                        string selectedMaterialSpecies = reader.ReadString();
                        List<SearchHistoryEntryModel> searchHistoryEntryModels = new List<SearchHistoryEntryModel>();
                        for (int index = 0; index < searchHistoryCount; index++)
                        {
                            string searchText = reader.ReadString();
                            DateTime searchDateTime = DateTime.FromBinary(reader.ReadInt64());
                            searchHistoryEntryModels.Add(new SearchHistoryEntryModel(searchText, searchDateTime));
                        }
                        List<MyListEntryModel> myListEntryModels = new List<MyListEntryModel>();
                        for (int index = 0; index < myListCount; index++)
                        {
                            Guid materialId = new Guid(reader.ReadBytes(16));
                            uint quantity = reader.ReadUInt32();
                            myListEntryModels.Add(new MyListEntryModel(materialId, (int)quantity));
                        }
                        List<RecentViewedEntryModel> recentViewedEntryModels = new List<RecentViewedEntryModel>();
                        // Example: with counts 2, 1 and 3, the reader consumes two search entries,
                        // one My List entry and then three 24-byte recently viewed entries.
                        for (int index = 0; index < recentlyViewedCount; index++)
                        {
                            Guid productId = new Guid(reader.ReadBytes(16));
                            DateTime viewedDateTime = DateTime.FromBinary(reader.ReadInt64());
                            recentViewedEntryModels.Add(new RecentViewedEntryModel(productId, viewedDateTime));
                        }

                        // Schema 2 has no last-opened version, so 0.0 is supplied; everything else
                        // comes from the file.
                        userData = new UserData(2, firstLaunch, new Version(), designRegion, selectedMaterialSpecies, searchHistoryEntryModels, myListEntryModels, recentViewedEntryModels);
                    }
                }
            }
            return userData;
        }
    }
}
