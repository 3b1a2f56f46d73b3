/*
 * Tests the model lists and items through reflection and dynamic calls, so one generic checker
 * covers every list and item pair. Filled builds items whose writable properties all hold seeded
 * values, With overrides one property, and AssertSameFields compares two items field by field.
 * Each Fact runs a checker over the pairs for copying, finding by id, sorting and dirty tracking,
 * and one Fact covers a map line's link to its map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MineTracker.Silverlight.Model;
using Xunit;

namespace MineTracker.Tests
{
    public class ModelTests
    {
        /// <summary>A T whose settable properties all hold values distinct from each other and from
        /// other seeds'.</summary>
        static T Filled<T>(int seed) => (T)Fill(Activator.CreateInstance(typeof(T)), seed);

        /// <summary>
        /// k numbers the writable properties, so seed * 100 + k differs per property and per seed
        /// while a type has under 100 of them: seed 2, third property gives 203 for an int and
        /// 203.5 for a double. Any other property type is created with its parameterless
        /// constructor and filled with seed + 1.
        /// </summary>
        static object Fill(object item, int seed)
        {
            int k = 0;
            foreach (PropertyInfo property in item.GetType().GetProperties().Where(p => p.CanWrite))
            {
                k++;
                // Unwrapping Nullable lets an int? property get the same value as an int.
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(item, type == typeof(int) ? seed * 100 + k
                    : type == typeof(double) ? seed * 100 + k + 0.5
                    : type == typeof(string) ? property.Name + seed
                    : type == typeof(bool) ? true
                    : type == typeof(DateTime) ? new DateTime(2026, 1, 1).AddHours(seed * 100 + k)
                    : type == typeof(List<string>) ? new List<string> { seed + "," + k }
                    : Fill(Activator.CreateInstance(type), seed + 1));
            }
            return item;
        }

        static T With<T>(T item, string property, object value)
        {
            typeof(T).GetProperty(property).SetValue(item, value);
            return item;
        }

        static void AssertSameFields(object expected, object actual)
        {
            // IsDirty is skipped because Copy leaves the flag as it was on the target.
            foreach (PropertyInfo property in expected.GetType().GetProperties().Where(p => p.Name != "IsDirty"))
            {
                object value = property.GetValue(expected);
                // A Map or List<string> must be a new instance, so a copy that shares them fails
                // here; a Map is then compared by its fields rather than by Equals.
                if (value is Map || value is List<string>) Assert.NotSame(value, property.GetValue(actual));
                if (value is Map) AssertSameFields(value, property.GetValue(actual));
                else Assert.Equal(value, property.GetValue(actual));
            }
        }

        static void CheckCopyAndFill<TList, TItem>() where TList : List<TItem>, new() where TItem : new()
        {
            var source = new TList { Filled<TItem>(1), Filled<TItem>(2) };
            // Each target starts with one default item, so the count of 2 below shows Copy and
            // Fill replace the contents rather than append. dynamic reaches Copy and Fill, which
            // List<T> lacks.
            dynamic copied = new TList { new TItem() }, filled = new TList { new TItem() };
            copied.Copy(source);
            filled.Fill(source);

            Assert.Equal(2, copied.Count);
            for (int i = 0; i < source.Count; i++)
            {
                Assert.NotSame(source[i], copied[i]);
                AssertSameFields(source[i], copied[i]);
            }
            // Fill only needs items equal in the same order, while Copy above needed new
            // instances.
            Assert.Equal<TItem>(source, (TList)filled);
            // A null source must leave the lists empty, so the earlier contents are cleared.
            copied.Copy(null);
            filled.Fill(null);
            Assert.Empty((TList)copied);
            Assert.Empty((TList)filled);
        }

        [Fact]
        public void CopyMakesNewItemsEqualInEveryFieldFillSharesThemAndNullLeavesTheListEmpty()
        {
            CheckCopyAndFill<AssetLocations, AssetLocation>();
            CheckCopyAndFill<PersonnelLocations, PersonnelLocation>();
            CheckCopyAndFill<AssetTags, AssetTag>();
            CheckCopyAndFill<PersonnelTags, PersonnelTag>();
            CheckCopyAndFill<TagLocations, TagLocation>();
            CheckCopyAndFill<Maps, Map>();
            CheckCopyAndFill<MapLines, MapLine>();
        }

        static void CheckFind<TList, TItem>(string id) where TList : List<TItem>, new()
        {
            // The second and third items both carry id 6, so FindByID(6) must return the earlier
            // one; no item has id 7.
            TItem first = With(Filled<TItem>(2), id, 6);
            dynamic list = new TList { With(Filled<TItem>(1), id, 5), first, With(Filled<TItem>(3), id, 6) };
            Assert.Same(first, list.FindByID(6));
            Assert.Null(list.FindByID(7));
        }

        [Fact]
        public void FindByIDGivesTheFirstItemWithTheIdOrNull()
        {
            CheckFind<AssetLocations, AssetLocation>("AssetID");
            CheckFind<PersonnelLocations, PersonnelLocation>("PersonnelID");
            CheckFind<AssetTags, AssetTag>("TagID");
            CheckFind<PersonnelTags, PersonnelTag>("TagID");
            CheckFind<TagLocations, TagLocation>("TagID");
            CheckFind<Maps, Map>("MapId");
            CheckFind<MapLines, MapLine>("MapLineId");
        }

        /// <summary>The keys run against the seeds, so sorting by any other field gives another
        /// order.</summary>
        static void CheckSort<T>(string key, params object[] values) where T : IComparable
        {
            // Item i gets seed i + 1, so the keys 3, 1, 2 run against seeds 1, 2, 3; sorting by
            // any seeded field would leave the keys unsorted.
            List<T> items = values.Select((value, i) => With(Filled<T>(i + 1), key, value)).ToList();
            items.Sort();
            Assert.Equal(values.OrderBy(value => value), items.Select(item => typeof(T).GetProperty(key).GetValue(item)));
            // Comparing with a string must throw ArgumentException.
            Assert.Throws<ArgumentException>(() => items[0].CompareTo("another type"));
        }

        [Fact]
        public void SortingFollowsEachCompareToAndAnotherTypeThrows()
        {
            CheckSort<AssetLocation>("MapId", 3, 1, 2);
            CheckSort<PersonnelLocation>("MapId", 3, 1, 2);
            CheckSort<AssetTag>("MACAddress", "00:0C", "00:0A", "00:0B");
            CheckSort<PersonnelTag>("MACAddress", "00:0C", "00:0A", "00:0B");
            CheckSort<TagLocation>("TagID", 3, 1, 2);
            CheckSort<Map>("MapId", 3, 1, 2);
            CheckSort<MapLine>("MapLineId", 3, 1, 2);
        }

        static void CheckDirty<TList, TItem>() where TList : new() where TItem : new()
        {
            // One clean and one dirty item, so GetDirty must return just the dirty one.
            dynamic clean = new TItem(), dirty = new TItem(), list = new TList();
            dirty.IsDirty = true;
            list.Add(clean);
            list.Add(dirty);
            Assert.Same(dirty, Assert.Single((IEnumerable<TItem>)list.GetDirty()));

            dynamic copy = new TItem();
            copy.Copy(dirty);
            // Copying from a dirty item does not carry its flag over.
            Assert.False(copy.IsDirty);
            list.SetDirty(true);
            Assert.True(clean.IsDirty);
            clean.Copy(copy);
            // Copying over a dirty item keeps its flag set.
            Assert.True(clean.IsDirty);
            list.SetDirty(false);
            Assert.Empty((IEnumerable<TItem>)list.GetDirty());
        }

        [Fact]
        public void GetDirtyGivesTheDirtyItemsSetDirtySetsAllAndCopyLeavesTheFlagAlone()
        {
            CheckDirty<Maps, Map>();
            CheckDirty<MapLines, MapLine>();
        }

        [Fact]
        public void AMapLineGivenANullMapHoldsANewOneAndItsMapIdGoesThroughTheMap()
        {
            // MapId is read from and written to MapObj rather than kept separately.
            var line = new MapLine { MapObj = new Map { MapId = 4 } };
            Assert.Equal(4, line.MapId);
            line.MapId = 9;
            Assert.Equal(9, line.MapObj.MapId);

            // Setting null stores a new Map instead, whose MapId reads -1.
            line.MapObj = null;
            Assert.NotNull(line.MapObj);
            Assert.Equal(-1, line.MapId);
        }
    }
}
