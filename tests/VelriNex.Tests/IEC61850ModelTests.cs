/*
 * Builds small IEC 61850 node trees and checks how nodes are named, addressed, linked, searched,
 * sorted and valued. It also checks how data-set members and reports compare for equality.
 * BuildTotW creates an LD, LN, DO and data-attribute chain under an IED. The linking and search
 * tests reuse that chain, so their expected address "MMXU1/TotW.mag" depends on how that helper
 * nests the nodes.
 */
using System.Collections.Generic;
using System.Linq;
using VelriNex.ConfigurationData;
using Xunit;

namespace VelriNex.Tests
{
    public class IEC61850ModelTests
    {
        /// <summary>
        /// The chain is LD0, then MMXU1, then TotW, then mag, with the attribute tagged with
        /// functional constraint "MX". The cast works because AddChildNode returns the NodeData
        /// that was added.
        /// </summary>
        private static NodeData BuildTotW(IEDDetails ied)
        {
            NodeBase ld = ied.AddChildNode(new NodeLD("LD0"));
            NodeBase ln = ld.AddChildNode(new NodeLN("MMXU1"));
            NodeBase dataObject = ln.AddChildNode(new NodeDO("TotW"));
            return (NodeData)dataObject.AddChildNode(new NodeData("mag") { SCL_FCDesc = "MX" });
        }

        [Fact]
        public void AddingANameTwiceReturnsTheNodeAlreadyThere()
        {
            var ied = new IEDDetails(string.Empty);
            NodeBase first = ied.AddChildNode(new NodeLD("LD0"));
            // Adding a second child with an existing name returns the node already stored, and the
            // child count stays at one.
            NodeBase again = ied.AddChildNode(new NodeLD("LD0"));

            Assert.Same(first, again);
            Assert.Single(ied.GetChildNodes());
            Assert.Same(ied, first.Parent);
            Assert.Same(first, ied.GetChildNode(0));
            Assert.Same(first, ied.GetChildNodeByName("LD0"));
        }

        [Fact]
        public void AttributeAddressStartsAtItsLogicalNode()
        {
            NodeData mag = BuildTotW(new IEDDetails(string.Empty));
            // The address leaves out the LD name: "MMXU1", then "/", then the DO name, then ".",
            // then the attribute name.
            Assert.Equal("MMXU1/TotW.mag", mag.IecAddress);
        }

        [Fact]
        public void LinkedNodeKeepsItsParentAndAddress()
        {
            var ied = new IEDDetails(string.Empty);
            NodeData mag = BuildTotW(ied);
            var view = new NodeIED(string.Empty);
            // This builds a second, functional-constraint view of the same LD and LN, with an FC
            // node where the DO would be.
            NodeBase fc = view.AddChildNode(new NodeLD("LD0")).AddChildNode(new NodeLN("MMXU1")).AddChildNode(new NodeFC("MX"));

            // Linking makes the attribute reachable by name from the FC node. The asserts below
            // show its Parent stays TotW, so its address does not change.
            fc.LinkChildNodeByName(mag);

            Assert.Same(mag, fc.GetChildNodeByName("mag"));
            Assert.Equal("TotW", mag.Parent.Name);
            Assert.Equal("MMXU1/TotW.mag", mag.IecAddress);
        }

        [Fact]
        public void FindSearchesBelowTheDirectChildren()
        {
            var ied = new IEDDetails(string.Empty);
            NodeData mag = BuildTotW(ied);
            // FindChildNode reaches "mag" three levels below the IED. A name that is nowhere in
            // the tree gives null.
            Assert.Same(mag, ied.FindChildNode("mag"));
            Assert.Null(ied.FindChildNode("ang"));
        }

        [Fact]
        public void SortingOrdersOnlyTheDirectChildrenByName()
        {
            var ln = new NodeLN("LLN0");
            ln.AddChildNode(new NodeDO("NamPlt"));
            ln.AddChildNode(new NodeDO("Beh"));
            // Only the LN's own children are reordered, and "NamPlt" added before "Beh" ends up
            // after it.
            ln.SortImmediateChildren();
            Assert.Equal(new[] { "Beh", "NamPlt" }, ln.GetChildNodes().Select(n => n.Name).ToArray());
        }

        [Fact]
        public void ValueTextKeepsTheTypeOfTheValue()
        {
            var data = new NodeData("stVal") { DataValue = 5 };
            // Setting StringValue parses the text as the current value's type: with an int value,
            // "7" becomes the int 7.
            data.StringValue = "7";
            Assert.Equal(7, data.DataValue);

            data.DataValue = true;
            data.StringValue = "false";
            Assert.Equal(false, data.DataValue);

            // The test expects the value to end as false after text that is not a boolean, so a
            // failed parse does not throw.
            data.StringValue = "not a bool";
            Assert.Equal(false, data.DataValue);
        }

        [Fact]
        public void DuplicateDataSetMembersAndReportsAreRecognised()
        {
            var ln = new NodeLN("MMXU1");
            Assert.Empty(ln.DataSetDicList);
            Assert.Empty(ln.ReportLst);

            var members = new List<FCDA> { new FCDA { ldInst = "LD0", lnClass = "MMXU", lnInst = "1", doName = "TotW", fc = "MX" } };
            // FCDA compares by value: a separate instance with the same five fields is found in
            // the list. The one differing only in doName is not found.
            Assert.Contains(new FCDA { ldInst = "LD0", lnClass = "MMXU", lnInst = "1", doName = "TotW", fc = "MX" }, members);
            Assert.DoesNotContain(new FCDA { ldInst = "LD0", lnClass = "MMXU", lnInst = "1", doName = "TotVAr", fc = "MX" }, members);

            ln.ReportLst.Add(new UnbufferedReport { reportName = "urcb01", confRev = 1 });
            // The report is found even though confRev differs (1 stored, 2 searched), so report
            // equality ignores confRev.
            Assert.Contains(new UnbufferedReport { reportName = "urcb01", confRev = 2 }, ln.ReportLst);
        }
    }
}
