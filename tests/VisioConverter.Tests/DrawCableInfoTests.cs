/*
 * Checks how DrawCableInfo builds its cable-drawing settings. The parameterless constructor sets
 * new-cable defaults, the string constructor reads a semicolon-separated list of Key:Value pairs,
 * and ApplyDefaultStyle loads preset styles. Property setters clamp values and couple related
 * settings, so relationship, entry mode, bubbles and text locations change one another depending
 * on the order of assignment. PropertyChanged is expected only on a real change and not while
 * frozen. ToString is expected to write the settings back as Name=Value; text.
 */
using System;
using System.Collections.Generic;
using Xunit;
using static VisioConverter.DrawCableInfo;

namespace VisioConverter.Tests
{
    public class DrawCableInfoTests
    {
        [Fact]
        public void NewCableHasDefaultSettings()
        {
            DrawCableInfo dci = new DrawCableInfo();

            Assert.Equal(0, dci.Width);
            Assert.Equal(25, dci.Bulge);
            Assert.Equal(75, dci.Height);
            Assert.Equal(100, dci.SrcYPointOffset);
            Assert.Equal(1, dci.SrcCount);
            Assert.Equal(YpointPositions.Middle, dci.YPointPosition);
            Assert.Equal(25, dci.CableTextHeight);
            Assert.Equal(CableRelationships.OneToOne, dci.CableRelationship);
            Assert.Equal(DatabaseEntryModes.SingleEntry, dci.DatabaseEntryMode);
            Assert.False(dci.ShowBubbles);
            Assert.Equal(CableTextLocations.Over, dci.CableTextLocation);
            Assert.Equal("{0}", dci.AuxTextFormat);
        }

        [Fact]
        public void ReadsStoredSettingsText()
        {
            DrawCableInfo dci = new DrawCableInfo("DatabaseEntry:MultiEntry;CableRelation:OneToMany;Width:400;Hoffset:100;" +
                "ShowBubble:True;TxtLoc:Bubble;ClsPos:Top;AuxTextHeight:12.3456;Multiplier:-1;EndPoint:1,2,3;SrcTerminal:T1;");

            Assert.Equal(400, dci.Width);
            Assert.Equal(100, dci.Hoffset);
            Assert.True(dci.ShowBubbles);
            Assert.Equal(CableTextLocations.Bubble, dci.CableTextLocation);
            Assert.Equal(YpointPositions.Top, dci.YPointPosition);
            Assert.Equal(CableRelationships.OneToMany, dci.CableRelationship);
            Assert.Equal(DatabaseEntryModes.MultiEntry, dci.DatabaseEntryMode);
            // AuxTextHeight 12.3456 is stored rounded to two decimal places, so the assertion
            // expects exactly 12.35.
            Assert.Equal(12.35, dci.AuxTextHeight);
            Assert.Equal(-1, dci.Multiplier);
            // EndPoint takes three comma-separated numbers, and the third, 3, becomes the z
            // coordinate.
            Assert.Equal(3, dci.EndPoint.z);
            Assert.Equal("T1", dci.SrcTerminal);
            // Absent keys keep their type defaults, not the new-cable defaults.
            Assert.Equal(0, dci.SrcCount);
            Assert.Equal(0, dci.Bulge);
        }

        [Fact]
        public void SettingsTextAppliesKeysInOrder()
        {
            // ShowBubble:False resets the cable text to Over, so TxtLoc survives only after it.
            Assert.Equal(CableTextLocations.Over, new DrawCableInfo("TxtLoc:Under;ShowBubble:False").CableTextLocation);
            // Keys are applied left to right, so ShowBubble:False runs first here and TxtLoc:Under
            // then overwrites the reset text location.
            Assert.Equal(CableTextLocations.Under, new DrawCableInfo("ShowBubble:False;TxtLoc:Under").CableTextLocation);
            // Bubble asked for before bubbles are shown is stored as Over and Under.
            DrawCableInfo early = new DrawCableInfo("AuxTextLocation:Bubble;ShowBubble:True");
            // Bubbles are still hidden when AuxTextLocation:Bubble is read, so the aux text falls
            // back to Under. The later ShowBubble:True moves the cable text to Bubble but does not
            // revisit the aux text.
            Assert.Equal(CableTextLocations.Under, early.AuxTextLocation);
            Assert.Equal(CableTextLocations.Bubble, early.CableTextLocation);
            // In the reverse order bubbles are already on when the aux location is read, so the
            // Bubble request is kept.
            Assert.Equal(CableTextLocations.Bubble, new DrawCableInfo("ShowBubble:True;AuxTextLocation:Bubble").AuxTextLocation);
            // A later DatabaseEntry key overrides what CableRelation forced.
            Assert.Equal(DatabaseEntryModes.MultiEntry, new DrawCableInfo("CableRelation:OneToOne;DatabaseEntry:MultiEntry").DatabaseEntryMode);
        }

        [Fact]
        public void SettingsTextWritesSomeFieldsPastTheirSetters()
        {
            // Width:-5 and SrcYPointOffset:-3 stay negative, while SrcCount:0 ends up as 1 and
            // Height:-2 as 0. Some keys go through a clamping setter and others are written
            // straight to their field. The unknown key Bogus and the empty segment before the
            // final semicolon are passed over without error.
            DrawCableInfo dci = new DrawCableInfo("Width:-5;SrcYPointOffset:-3;SrcCount:0;Height:-2;Bogus:7;;");

            Assert.Equal(-5, dci.Width);
            Assert.Equal(-3, dci.SrcYPointOffset);
            Assert.Equal(1, dci.SrcCount);
            Assert.Equal(0, dci.Height);
        }

        [Fact]
        public void SettingsTextRejectsBadBooleansExceptDrawBackwards()
        {
            // ShowBubble needs a value that parses as a boolean, so yes throws FormatException.
            Assert.Throws<FormatException>(() => new DrawCableInfo("ShowBubble:yes"));
            // SrcCount is parsed as an integer, so 2.0 throws FormatException rather than being
            // truncated.
            Assert.Throws<FormatException>(() => new DrawCableInfo("SrcCount:2.0"));
            // A key with no colon has no value part, so reading the value throws
            // IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => new DrawCableInfo("Height"));
            // DrawBackwards does not throw on a bad value: yes leaves it false, while a parseable
            // true sets it.
            Assert.False(new DrawCableInfo("DrawBackwards:yes").DrawBackwards);
            Assert.True(new DrawCableInfo("DrawBackwards:true").DrawBackwards);
        }

        [Fact]
        public void AppliesBubbleStylePreset()
        {
            DrawCableInfo dci = new DrawCableInfo();
            // The Bubble preset overwrites geometry and text settings together. It turns bubbles
            // on, places the cable text in the bubble and puts the aux text over the cable.
            dci.ApplyDefaultStyle(CableBubbleStyles.Bubble);

            Assert.Equal(400, dci.Width);
            Assert.Equal(100, dci.Hoffset);
            Assert.Equal(100, dci.Shift);
            Assert.Equal(25, dci.Bulge);
            Assert.Equal(1, dci.Multiplier);
            Assert.True(dci.ShowBubbles);
            Assert.Equal(CableTextLocations.Bubble, dci.CableTextLocation);
            Assert.Equal(CableTextLocations.Over, dci.AuxTextLocation);
            Assert.Equal(string.Empty, dci.SrcTerminal);
        }

        [Fact]
        public void NoneStyleHidesBubblesAndMovesAuxTextUnder()
        {
            DrawCableInfo dci = new DrawCableInfo();
            // Applying Rectangle first shows that None undoes an earlier preset: width and height
            // drop to 0, bubbles hide, cable text returns Over and aux text moves Under.
            dci.ApplyDefaultStyle(CableBubbleStyles.Rectangle);
            dci.ApplyDefaultStyle(CableBubbleStyles.None);

            Assert.Equal(0, dci.Width);
            Assert.Equal(0, dci.Height);
            Assert.False(dci.ShowBubbles);
            Assert.Equal(CableTextLocations.Over, dci.CableTextLocation);
            Assert.Equal(CableTextLocations.Under, dci.AuxTextLocation);
        }

        [Fact]
        public void SettersClampValues()
        {
            DrawCableInfo dci = new DrawCableInfo();
            // Each setter clamps out-of-range input. Height and Hoffset have a floor of 0 and
            // SrcVSpacing and DestCount a floor of 1, so -5, 0.5, -3 and -1 become 0, 1, 1 and 0.
            dci.Height = -5;
            dci.SrcVSpacing = 0.5;
            dci.DestCount = -3;
            dci.Hoffset = -1;

            Assert.Equal(0, dci.Height);
            Assert.Equal(1, dci.SrcVSpacing);
            Assert.Equal(1, dci.DestCount);
            Assert.Equal(0, dci.Hoffset);
        }

        [Fact]
        public void WidthIsAtLeastTwiceShiftButReportsTheValueAsked()
        {
            DrawCableInfo dci = new DrawCableInfo();
            dci.Shift = 100;
            double reported = -1;
            // The handler reads Width while the event runs, which shows that the event fires
            // before the minimum width is applied.
            dci.PropertyChanged += (s, e) => { if (e.PropertyName == "Width") reported = dci.Width; };

            // With Shift at 100 the minimum width is 2 × 100 = 200. Asking for 150 reports 150 in
            // the event but leaves Width at 200 afterwards.
            dci.Width = 150;
            Assert.Equal(150, reported);
            Assert.Equal(200, dci.Width);

            // 300 is above the 200 minimum, so it is kept as given.
            dci.Width = 300;
            Assert.Equal(300, dci.Width);
            // Raising Shift later does not widen the bubble.
            dci.Shift = 400;
            Assert.Equal(300, dci.Width);
        }

        [Fact]
        public void CableRelationshipCouplesEntryModeAndBubbles()
        {
            DrawCableInfo dci = new DrawCableInfo();
            // Under the default single entry mode, switching to ManyToMany makes the cable
            // multi-relational and turns bubbles off.
            dci.ShowBubbles = true;
            dci.CableRelationship = CableRelationships.ManyToMany;
            Assert.True(dci.IsMultiRelational);
            Assert.False(dci.ShowBubbles);

            // With MultiEntry chosen first, a change to OneToMany keeps both the bubbles and the
            // entry mode.
            dci.DatabaseEntryMode = DatabaseEntryModes.MultiEntry;
            dci.ShowBubbles = true;
            dci.CableRelationship = CableRelationships.OneToMany;
            Assert.True(dci.ShowBubbles);
            Assert.Equal(DatabaseEntryModes.MultiEntry, dci.DatabaseEntryMode);

            // A relation to a terminal is not multi-relational and forces the entry mode back to
            // SingleEntry.
            dci.CableRelationship = CableRelationships.OneToTerminal;
            Assert.False(dci.IsMultiRelational);
            Assert.Equal(DatabaseEntryModes.SingleEntry, dci.DatabaseEntryMode);

            dci.DatabaseEntryMode = DatabaseEntryModes.MultiEntry;
            // Turning ReplaceWithPointers on also forces SingleEntry, overriding the MultiEntry
            // just set.
            dci.ReplaceWithPointers = true;
            Assert.Equal(DatabaseEntryModes.SingleEntry, dci.DatabaseEntryMode);
        }

        [Fact]
        public void BubbleLocationFallsBackWhileBubblesAreHidden()
        {
            DrawCableInfo dci = new DrawCableInfo();
            // Bubbles are hidden on a new cable, so a Bubble request falls back: Over for the
            // cable text and Under for the aux text.
            dci.CableTextLocation = CableTextLocations.Bubble;
            dci.AuxTextLocation = CableTextLocations.Bubble;

            Assert.Equal(CableTextLocations.Over, dci.CableTextLocation);
            Assert.Equal(CableTextLocations.Under, dci.AuxTextLocation);
        }

        [Fact]
        public void PropertyChangedIsRaisedOnChangeAndDroppedWhileFrozen()
        {
            DrawCableInfo dci = new DrawCableInfo();
            List<string> raised = new List<string>();
            dci.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // 75 is already the default height, so this assignment raises nothing; the 80 that
            // follows does.
            dci.Height = 75;
            dci.Height = 80;
            dci.DisplayJumps = false;
            dci.CableRelationship = CableRelationships.TerminalToOne;
            // The list is exact: each changed property raises its name once, in the order set, and
            // nothing else is raised alongside.
            Assert.Equal(new[] { "Height", "DisplayJumps", "CableRelationship" }, raised);

            raised.Clear();
            // While frozen, setters still store values and still run their coupling, as
            // ShowBubbles moving the cable text to Bubble shows, but no event reaches the handler.
            dci.FreezePropertyChangedEvent(true);
            dci.Bulge = 3;
            dci.ShowBubbles = true;
            Assert.Empty(raised);
            Assert.Equal(3, dci.Bulge);
            Assert.Equal(CableTextLocations.Bubble, dci.CableTextLocation);

            // Unfreezing does not replay the dropped events; only changes made afterward are
            // raised.
            dci.FreezePropertyChangedEvent(false);
            dci.Bulge = 4;
            Assert.Equal(new[] { "Bulge" }, raised);
        }

        [Fact]
        public void DescribesSettingsAsNameValueText()
        {
            DrawCableInfo dci = new DrawCableInfo();
            dci.Handle = "1F";
            // ToString writes settings as Name=Value; pairs, including computed ones such as
            // IsMultiRelational. An unset StartPoint prints as an empty value.
            string text = dci.ToString();

            Assert.Contains("Bulge=25;", text);
            Assert.Contains("Handle=1F;", text);
            Assert.Contains("CableRelationship=OneToOne;", text);
            Assert.Contains("IsMultiRelational=False;", text);
            Assert.Contains("StartPoint=;", text);
            // The text ends with the semicolon of its last pair.
            Assert.EndsWith(";", text);
        }
    }
}
