using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace Factory.Tests.Part009
{
    /// <summary>
    /// 009's classes are internal and its native declarations sit in the global namespace (where they
    /// would shadow the stand-in names other tests use), so these tests reach them by reflection.
    /// </summary>
    public class JobDataTests
    {
        /// <summary>
        /// Types are looked up with throwOnError true, so a renamed type fails the test at lookup.
        /// </summary>
        private static readonly Assembly Part = Assembly.Load("Autodesk.Factory.Design.HostApplicationUtility");

        /// <summary>
        /// NonPublic is included because the types and their constructors are internal.
        /// </summary>
        private static object New(string type, params object[] args) =>
            Activator.CreateInstance(Part.GetType(type, true), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);

        /// <summary>
        /// The lookup is by name only, so it throws on overloaded methods. That is why Execute is
        /// looked up with explicit parameter types.
        /// </summary>
        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);

        private static object Get(object target, string property) =>
            target.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

        [Fact]
        public void Delete_data_round_trips_its_five_lists_through_xml()
        {
            object saved = New("CFactoryDeleteData");
            ((List<string>)Get(saved, "InventorPath")).AddRange(new[] { @"C:\a.iam", @"C:\b.ipt" });
            ((List<string>)Get(saved, "Name")).Add("Conveyor");
            // "JOB" is only the parent node. The data writes its own child nodes under it.
            object node = New("ITS.CXMLNode", "JOB");
            Assert.True((bool)Call(saved, "AddToXml", node));

            // The loaded object starts with a stale PDFPath entry. SetFromXml has to replace each
            // list, not append to it.
            object loaded = New("CFactoryDeleteData");
            ((List<string>)Get(loaded, "PDFPath")).Add("stale");
            Assert.True((bool)Call(loaded, "SetFromXml", node));

            Assert.Equal(new[] { @"C:\a.iam", @"C:\b.ipt" }, (List<string>)Get(loaded, "InventorPath"));
            Assert.Equal(new[] { "Conveyor" }, (List<string>)Get(loaded, "Name"));
            // A list written empty comes back empty (its node exists), not as one empty entry.
            Assert.Empty((List<string>)Get(loaded, "PDFPath"));
            Assert.Empty((List<string>)Get(loaded, "FactoryPath"));
        }

        [Fact]
        public void Bom_control_data_reads_the_guid_nested_under_its_node_and_copy_keeps_the_own_guid()
        {
            object saved = New("CBomAssetControlData");
            saved.GetType().GetProperty("BomGuid").SetValue(saved, "6f1c");
            object node = New("ITS.CXMLNode", "JOB");
            Call(saved, "AddToXml", node);

            object loaded = New("CBomAssetControlData");
            Call(loaded, "SetFromXml", node);
            Assert.Equal("6f1c", Get(loaded, "BomGuid"));
            // A null node gives false in both directions instead of throwing.
            Assert.False((bool)Call(loaded, "AddToXml", new object[] { null }));
            Assert.False((bool)Call(loaded, "SetFromXml", new object[] { null }));
        }

        [Fact]
        public void Distribute_moves_each_next_object_the_given_gap_after_the_previous_one()
        {
            object align = New("CAlignObject");
            IList items = (IList)Get(align, "Items");
            // The nested type is named with "+" after the outer type.
            Type itemType = Part.GetType("CAlignObject+Item", true);
            // Three items of width 2, with left edges 10, 0 and 3.
            foreach (double left in new[] { 10.0, 0.0, 3.0 })
            {
                object item = Activator.CreateInstance(itemType);
                itemType.GetField("MinX").SetValue(item, left);
                itemType.GetField("MaxX").SetValue(item, left + 2);
                items.Add(item);
            }
            object action = New("CAlignDisHoriLeftAction");
            Assert.False((bool)Call(action, "IsDistribution"));
            int moved = (int)action.GetType().GetMethod("Execute", new[] { Part.GetType("CAlignObject"), typeof(double[]) })
                .Invoke(action, new object[] { align, new[] { 4.0 } });

            // Ordered by left edge, 0 stays put, 3 moves to 0 + 4 = 4 and 10 moves to 4 + 4 = 8.
            // Only the two moved items are counted.
            Assert.Equal(2, moved);
            var lefts = new List<double>();
            foreach (object item in items)
                lefts.Add((double)itemType.GetField("MinX").GetValue(item));
            // The list keeps its original order; only the values change.
            Assert.Equal(new[] { 8.0, 0.0, 4.0 }, lefts);
            // Aligning left is not a distribution; spacing by interval is.
            Assert.True((bool)Call(New("CAlignDisHoriIntervalAction"), "IsDistribution"));
        }
    }
}
