/*
 * Holds the settings used to draw one cable between two points: bubble geometry, Y point and
 * connector spacing for many-sided relationships, terminal offsets, buss flag distances, and where
 * the cable number and auxiliary text are placed. Settings come from the default constructor, from
 * a semicolon-separated name:value string, or from ApplyDefaultStyle, and a property grid shows
 * them through their Category, DisplayName and Description attributes. Most setters clamp the
 * value, store it and raise PropertyChanged unless notifications are frozen through
 * FreezePropertyChangedEvent. Several setters also change other settings. CableRelationship,
 * ReplaceWithPointers and ManualDraw can force single database entry, single entry on a many
 * relationship turns bubbles off, and turning bubbles off moves both text locations away from the
 * bubble. Because of this, the order in which properties are assigned decides the final state.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using System.ComponentModel;
using System.Globalization;
using System.Threading;



namespace VisioConverter
{
    /// <summary>
    /// The XmlIgnore attributes further down keep StartPoint and EndPoint out of XML serialization,
    /// so an XmlSerializer round trip does not carry the two end points. Setters notify listeners
    /// through INotifyPropertyChanged with the property name.
    /// </summary>
    [Serializable]
    public class DrawCableInfo: INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for YPointPosition; it holds Top, the first enum member, until something
        /// assigns it.
        /// </summary>
        private YpointPositions mYPointPosition;
        private bool avoidOtherCables;
        private bool displayJumps;
        private double width;
        private double height;
        /// <summary>
        /// Backing field for Hoffset. The default constructor and ApplyDefaultStyle write it
        /// directly, so those assignments skip the clamp to zero and raise no PropertyChanged.
        /// </summary>
        private double mHoffset;
        /// <summary>
        /// Backing field for Shift. The Width setter reads it to keep the bubble at least twice as
        /// wide as this value.
        /// </summary>
        private double shift;
        private double bulge;
        private double srcYPointOffset;
        private double destYPointOffset;
        /// <summary>
        /// Backing field for SrcCount, which its setter keeps at 1 or more. The string constructor
        /// does not run the default constructor, so this stays 0 when the string has no SrcCount
        /// entry.
        /// </summary>
        private int mSrcCount;
        /// <summary>
        /// Same rule as mSrcCount, but for DestCount.
        /// </summary>
        private int destCount;
        private double srcVSpacing;
        private double destVSpacing;
        private double bussFlagXDist;
        private double bussFlagYDist;
        /// <summary>
        /// Backing field for ShowBubbles. CableTextLocation and AuxTextLocation read it through the
        /// property to refuse the Bubble location while it is false.
        /// </summary>
        private bool showSrcBubble;
        private double cableTextHeight;
        private CableTextLocations cableTextLocation;
        private DatabaseEntryModes databaseEntryMode;
        private CableBubbleDrawModes cableBubbleDrawMode;
        private CableRelationships cableRelationship;
        private gPoint startPoint;
        private gPoint endPoint;
        /// <summary>
        /// Plain value with no clamp and no notification; ApplyDefaultStyle resets it to 1.
        /// </summary>
        private int multiplier;
        private AuxTextVariables auxTextVar;
        private string handle;
        private bool showAuxText;
        private string auxTextString;
        private CableTextLocations auxTextLocation;
        private double auxTextHeight;
        private bool showBussFlag;
        /// <summary>
        /// Set from the Version entry of the string constructor or from the Version property; no
        /// setter logic in this class depends on it.
        /// </summary>
        private string version;
        private int srcYPointIndex;
        private int destYPointIndex;
        private bool replaceWithPointers;
        private double srcTerminalOffset;
        private double destTerminalOffset;
        private string srcTerminal;
        private string destTerminal;
        private string defaultPointerStyle;
        /// <summary>
        /// While true, each notifying setter still stores its value but skips raising
        /// PropertyChanged. Only FreezePropertyChangedEvent changes it.
        /// </summary>
        private bool freezePropertyChangedEvent;
        private string signalType;
        private bool manualDraw;
        private double aRXoffset;
        private double aRYoffset;
        /// <summary>
        /// The default constructor sets this to "{0}". The string constructor leaves it null unless
        /// the string has an AuxTextFormat entry.
        /// </summary>
        private string auxTextFormat;
        private bool drawBackwards;

        /// <summary>
        /// Sets the starting geometry mostly through the setters, so their clamps apply, while
        /// mHoffset and destVSpacing are written straight to the fields. No PropertyChanged reaches
        /// anyone here because no handler can be attached before the constructor returns. Width = 0
        /// while Shift is still 0 leaves width at 0. CableRelationship = OneToOne equals the field
        /// default, so that setter does nothing and DatabaseEntryMode keeps its default
        /// SingleEntry. ShowBubbles is never set, so bubbles start off and both text locations
        /// start at Over.
        /// </summary>
        public DrawCableInfo()
        {
            this.Width = 0;
            this.mHoffset = 0;
            this.Shift = 0;
            this.Bulge = 25;
            this.SrcYPointOffset = 100;
            this.DestYPointOffset = 100;
            this.SrcCount = 1;
            this.DestCount = 1;
            this.SrcVSpacing = 100;
            this.destVSpacing = 100;
            this.Height = 75;
            this.YPointPosition = YpointPositions.Middle;
            this.BussFlagXDist = 25.0;
            this.BussFlagYDist = 25.0;
            this.ARXoffset = 150;
            this.ARYoffset = 100;
            this.SrcTerminalOffset = 400;
            this.DestTerminalOffset = 400;
            this.CableTextHeight = 25;
            this.CableRelationship = CableRelationships.OneToOne;
            this.auxTextFormat = "{0}";
            this.drawBackwards = false;
        }

        /// <summary>
        /// Rebuilds settings from text such as "Width:400;Bulge:25;ClsPos:Middle", split first at
        /// ';' and then at ':'. Only the part after the first colon is read, and names that match
        /// no case are ignored. An entry without a colon whose name does match a case throws
        /// IndexOutOfRangeException. The default constructor is not run, so any setting missing
        /// from the string keeps its field default: 0, false, null or the first enum member.
        /// Numbers are parsed with the separators of the current culture.
        /// </summary>
        public DrawCableInfo(string fromString)
        {
            string[] props, pts;
            bool tester;
            // A trailing ';' yields an empty entry; its name matches no case and it is skipped.
            props = fromString.Split(';'); //split at ;
            pts = null;
            // Entries are applied left to right through setters that affect one another, so their
            // order in the string matters. "TxtLoc:Under;ShowBubble:True" ends with the cable text
            // in the bubble, because turning bubbles on moves it there, while the reverse order
            // ends at Under. CableRelation:ManyToMany while DatabaseEntryMode is still SingleEntry
            // sets ShowBubbles to false, undoing an earlier ShowBubble:True.
            foreach (string prop in props)
            {
                string[] nameValue = prop.Split(':'); //split at :
                switch (nameValue[0])
                {
                    case "Width":
                        // Writes the field directly, so neither the clamp to zero nor the
                        // twice-Shift minimum of the Width setter is applied.
                        this.width = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "Hoffset":
                        // Goes through the setter, so a negative offset is stored as 0.
                        this.Hoffset = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "Shift":
                        this.Shift = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "Bulge":
                        this.Bulge = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "SrcYPointOffset":
                        // Writes the field directly, so a negative value is kept instead of being
                        // clamped to zero as the SrcYPointOffset setter would do.
                        this.srcYPointOffset = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "DestYPointOffset":
                        // Same direct write as SrcYPointOffset, with no clamp to zero.
                        this.destYPointOffset = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "SrcCount":
                        // Convert.ToInt32 throws FormatException on text that is not an integer;
                        // the setter then lifts 0 or negative counts to 1.
                        this.SrcCount = Convert.ToInt32(nameValue[1]);
                        break;
                    case "DestCount":
                        this.DestCount = Convert.ToInt32(nameValue[1]);
                        break;
                    case "SrcVSpacing":
                        this.SrcVSpacing = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "DestVSpacing":
                        this.DestVSpacing = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "Height":
                        this.Height = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "ClsPos":
                        // Names other than Top, Middle, Bottom and Auto are ignored, leaving the
                        // previous position; the other enum entries below follow the same rule.
                        switch (nameValue[1])
                        {
                            case "Top":
                                this.YPointPosition = YpointPositions.Top;
                                break;
                            case "Middle":
                                this.YPointPosition = YpointPositions.Middle;
                                break;
                            case "Bottom":
                                this.YPointPosition = YpointPositions.Bottom;
                                break;
                            case "Auto":
                                this.YPointPosition = YpointPositions.Auto;
                                break;
                        }
                        break;
                    case "BussFlagXDist":
                        this.BussFlagXDist = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "BussFlagYDist":
                        this.BussFlagYDist = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "ShowBubble":
                        // Convert.ToBoolean accepts True or False in any letter case and throws
                        // FormatException otherwise. Going through ShowBubbles also moves the text
                        // locations as that setter describes.
                        this.ShowBubbles = Convert.ToBoolean(nameValue[1]);
                        break;
                    case "AuxTextHeight":
                        // The height text goes through DecimalChecks.FixFloatToOneHundredthsOfDU
                        // instead of double.Parse like the other decimal entries.
                        this.AuxTextHeight = DecimalChecks.FixFloatToOneHundredthsOfDU(nameValue[1]);
                        break;
                    case "AuxTextLocation":
                        // Bubble goes through the AuxTextLocation setter, which stores Under
                        // instead while bubbles are still off at this point in the string.
                        switch (nameValue[1])
                        {
                            case "Over":
                                this.AuxTextLocation = CableTextLocations.Over;
                                break;
                            case "Under":
                                this.AuxTextLocation = CableTextLocations.Under;
                                break;
                            case "Bubble":
                                this.AuxTextLocation = CableTextLocations.Bubble;
                                break;
                        }
                        break;
                    case "CableRelation":
                        // Assigned through the setter, so it may also change DatabaseEntryMode or
                        // turn ShowBubbles off as a side effect.
                        switch (nameValue[1])
                        {
                            case "OneToOne":
                                this.CableRelationship = CableRelationships.OneToOne;
                                break;
                            case "OneToMany":
                                this.CableRelationship = CableRelationships.OneToMany;
                                break;
                            case "ManyToOne":
                                this.CableRelationship = CableRelationships.ManyToOne;
                                break;
                            case "ManyToMany":
                                this.CableRelationship = CableRelationships.ManyToMany;
                                break;
                            case "OneToTerminal":
                                this.CableRelationship = CableRelationships.OneToTerminal;
                                break;
                            case "TerminalToOne":
                                this.CableRelationship = CableRelationships.TerminalToOne;
                                break;
                        }
                        break;
                    case "TxtHeight":
                        // No clamp is applied to the text height, so zero or negative values are
                        // stored as given.
                        this.CableTextHeight = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "TxtLoc":
                        // Bubble is stored as Over by the setter unless an earlier ShowBubble:True
                        // entry has already turned bubbles on.
                        switch (nameValue[1])
                        {
                            case "Over":
                                this.CableTextLocation = CableTextLocations.Over;
                                break;
                            case "Under":
                                this.CableTextLocation = CableTextLocations.Under;
                                break;
                            case "Bubble":
                                this.CableTextLocation = CableTextLocations.Bubble;
                                break;
                        }
                        break;
                    case "DatabaseEntry":
                        // Manual is not recognised here, so that mode cannot come from the string.
                        switch (nameValue[1])
                        {
                            case "SingleEntry":
                                // Changing to SingleEntry while a many relationship is already set
                                // turns bubbles off.
                                this.DatabaseEntryMode = DatabaseEntryModes.SingleEntry;
                                break;
                            case "MultiEntry":
                                this.DatabaseEntryMode = DatabaseEntryModes.MultiEntry;
                                break;
                        }
                        break;
                    case "DestTerminal":
                        this.DestTerminal = nameValue[1];
                        break;
                    case "DestTerminalOffset":
                        this.DestTerminalOffset = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "DisplayAuxText":
                        this.DisplayAuxText = Convert.ToBoolean(nameValue[1]);
                        break;
                    case "EndPoint":
                        // A point is three comma-separated coordinates x,y,z. An empty value
                        // leaves EndPoint unchanged, and fewer than three parts throw
                        // IndexOutOfRangeException.
                        pts = nameValue[1].Split(',');
                        if (!string.IsNullOrEmpty(nameValue[1]))
                            this.EndPoint = new gPoint(double.Parse(pts[0], NumberStyles.Any, NumberFormatInfo.CurrentInfo),
                                                                 double.Parse(pts[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo),
                                                                 double.Parse(pts[2], NumberStyles.Any, NumberFormatInfo.CurrentInfo));
                        break;
                    case "ReplaceWithPointers":
                        // Setting true forces DatabaseEntryMode to SingleEntry, which can override
                        // an earlier DatabaseEntry:MultiEntry entry.
                        this.ReplaceWithPointers = Convert.ToBoolean(nameValue[1]);
                        break;
                    case "ShowBussFlag":
                        this.ShowBussFlag = Convert.ToBoolean(nameValue[1]);
                        break;
                    case "DisplayJumps":
                        this.DisplayJumps = Convert.ToBoolean(nameValue[1]);
                        break; 
                    case "SrcTerminal":
                        this.SrcTerminal = nameValue[1];
                        break;
                    case "SrcTerminalOffset":
                        this.SrcTerminalOffset = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "SrcYPointIndex":
                        // Writes the field directly; the SrcYPointIndex property has no logic of
                        // its own, so the result is the same as using it.
                        this.srcYPointIndex = Convert.ToInt32(nameValue[1]);
                        break;
                    case "DestYPointIndex":
                        this.DestYPointIndex = Convert.ToInt32(nameValue[1]);
                        break;
                    case "StartPoint":
                        // Same x,y,z layout and the same empty and short-value rules as EndPoint.
                        pts = nameValue[1].Split(',');
                        if (!string.IsNullOrEmpty(nameValue[1]))
                            this.StartPoint = new gPoint(double.Parse(pts[0], NumberStyles.Any, NumberFormatInfo.CurrentInfo),
                                                                 double.Parse(pts[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo),
                                                                 double.Parse(pts[2], NumberStyles.Any, NumberFormatInfo.CurrentInfo));
                        break;
                    case "Multiplier":
                        this.Multiplier = Convert.ToInt32(nameValue[1]);
                        break;
                    case "Version":
                        // Writes the field directly; the Version property does nothing more than
                        // this.
                        this.version = nameValue[1];
                        break;
                    case "DefaultPointerStyle":
                        this.DefaultPointerStyle = nameValue[1];
                        break;
                    case "ARYoffset":
                        this.ARYoffset = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "ARXoffset":
                        this.ARXoffset = double.Parse(nameValue[1], NumberStyles.Any, NumberFormatInfo.CurrentInfo);
                        break;
                    case "AuxTextVar":
                        // Names outside the eight AuxTextVariables members are ignored and
                        // AuxTextVar keeps its current value.
                        switch (nameValue[1])
                        {
                            case "CircuitNumber":
                                this.AuxTextVar = AuxTextVariables.CircuitNumber;
                                break;
                            case "IPAddress":
                                this.AuxTextVar = AuxTextVariables.IPAddress;
                                break;
                            case "Length":
                                this.AuxTextVar = AuxTextVariables.Length;
                                break;
                            case "User1":
                                this.AuxTextVar = AuxTextVariables.User1;
                                break;
                            case "User2":
                                this.AuxTextVar = AuxTextVariables.User2;
                                break;
                            case "User3":
                                this.AuxTextVar = AuxTextVariables.User3;
                                break;
                            case "User4":
                                this.AuxTextVar = AuxTextVariables.User4;
                                break;
                            case "CableType":
                                this.AuxTextVar = AuxTextVariables.CableType;
                                break;

                        }
                        break;
                    case "AuxTextFormat":
                        // Stored as given, braces included, with no check that it is a usable
                        // format string and without raising a notification.
                        this.auxTextFormat = nameValue[1];
                        break;
                    case "DrawBackwards":
                        tester = false;
                        // TryParse leaves tester false on unreadable text, so a bad value reads as
                        // false instead of throwing like the other boolean entries.
                        bool.TryParse(nameValue[1], out tester);
                        this.drawBackwards = tester;
                        break;
                }
            }
        }
        
        /// <summary>
        /// This takes in a string with a Decimal and checks that the period is the number seperator,
        /// if not it understands that what is used is a comma and therefore adjusts it to
        /// allow the convertion to complete
        /// </summary>
        /// <param name="sToConvert"></param>
        /// <returns></returns>
        private double SafeDoubleStringConverter(string sToConvert)
        {
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            // check to see if we need to do a replace on the examined string    
            if (ci.NumberFormat.NumberDecimalSeparator == ".")
                return double.Parse(sToConvert);
            else
            {
                // For example, with ',' as the separator, "12.5" becomes "12,5" before parsing;
                // every period in the text is replaced, not only the first.
                if (sToConvert.Contains("."))
                    sToConvert = sToConvert.Replace(".", ci.NumberFormat.NumberDecimalSeparator);

                return double.Parse(sToConvert);
            }
        }

        /// <summary>
        /// Resets the text, aux text, terminal, multiplier and buss flag settings that all styles
        /// share, then sets the bubble geometry for the chosen style. AuxTextLocation is set to
        /// Over before the switch. The None case later sets ShowBubbles false, which moves the aux
        /// text to Under and the cable text to Over. A value outside the four cases gets only the
        /// shared resets.
        /// </summary>
        public void ApplyDefaultStyle(CableBubbleStyles style)
        {
            this.CableTextHeight = 25;
            this.AuxTextHeight  = 25;
            this.AuxTextLocation = CableTextLocations.Over;
            this.AuxTextString = "0";
            this.Multiplier = 1;
            this.ShowBussFlag = true;
            this.SrcTerminal = string.Empty;
            this.DestTerminal = string.Empty;
            this.drawBackwards = false;
            // In each case Width is assigned while Shift still holds its value from before this
            // call, so the twice-Shift minimum uses the old value. With a previous Shift of 300,
            // Width = 400 stores 600, and the later Shift = 100 does not shrink it.
            switch (style)
            {
                case CableBubbleStyles.Bubble:
                    this.Width = 400;
                    // Written to the field, so the Hoffset clamp is skipped and no notification is
                    // raised; the other cases do the same.
                    this.mHoffset = 100;
                    this.Shift = 100;
                    this.Bulge = 25;
                    this.Height = 75;
                    this.YPointPosition = YpointPositions.Middle;
                    // If bubbles were off, this turns them on and moves the cable text into the
                    // bubble. If they were already on, CableTextLocation is left as it was.
                    this.ShowBubbles = true;
                    break;
                case CableBubbleStyles.Rectangle:
                    this.Width = 400;
                    this.mHoffset = 100;
                    this.Shift = 0;
                    this.Bulge = 0;
                    this.Height = 75;
                    this.YPointPosition = YpointPositions.Middle;
                    this.ShowBubbles = true;
                    break;
                case CableBubbleStyles.AngleBox:
                    this.Width = 400;
                    this.mHoffset = 100;
                    this.Shift = 100;
                    this.Bulge = 0;
                    this.Height = 75;
                    this.YPointPosition = YpointPositions.Middle;
                    this.ShowBubbles = true;
                    break;
                case CableBubbleStyles.None:
                    // Shift is zeroed first, so the twice-Shift minimum lets Width reach 0.
                    this.Shift = 0;
                    this.Width = 0;
                    this.mHoffset = 0;
                    this.Bulge = 0;
                    this.Height = 0;
                    this.YPointPosition = YpointPositions.Middle;
                    this.ShowBubbles = false;
                    break;
            }
        }

        /// <summary>
        /// Like most setters below, it stores and notifies only when the new value differs from the
        /// current one, and stays silent while notifications are frozen.
        /// </summary>
        [DisplayName("Y Point Position")]
        [Description("The point at which a many relationship cable converges")]
        [Category("Many Relation Settings")]
        public  YpointPositions YPointPosition
        {
            get { return mYPointPosition; }
            set
            {
                if (mYPointPosition != value)
                {
                    mYPointPosition = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("YPointPosition"));
                }
            }
        }
       
        /// <summary>
        /// Unlike the guarded setters, this one notifies on every assignment, even when the value
        /// is unchanged; DisplayJumps below behaves the same way.
        /// </summary>
        [Browsable(false)]
        public bool AvoidOtherCables
        {
            get { return avoidOtherCables; }
            set
            {
               avoidOtherCables = value;
               if (PropertyChanged != null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("AvoidOtherCables"));
            }
        }

        public bool DisplayJumps
        {
            get { return displayJumps; }
            set
            {
                displayJumps = value;
                if (PropertyChanged != null && !freezePropertyChangedEvent)
                            PropertyChanged(this, new PropertyChangedEventArgs("DisplayJumps"));
            }
        }

        /// <summary>
        /// Input of zero or less becomes 0, then the stored width is raised to twice Shift when
        /// smaller. With Shift 100, setting 150 stores 200 and setting 250 stores 250. The equality
        /// test uses the raw input, so assigning the value already held does nothing.
        /// </summary>
        [Description("Bubble width in drawing units")]
        [Category("Bubble Settings")]
        [DisplayName("Bubble Width")]
        public double Width
        {
            get { return width; }
            set 
            {
                if(width != value)
                {
                     if(value <= 0)
                         value = 0;
                     width = value;

                     if(PropertyChanged != null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("Width"));

                     //shift must not be greater than the width for this will cause huge striggered cables
                     if(value < shift * 2)
                     {
                         width = shift * 2;
                     }
                     else
                         width = value;
                }
            }
        }
        /// <summary>
        /// Negative input is clamped to 0 before the comparison, so setting -5 when the height is
        /// already 0 raises nothing.
        /// </summary>
        [Description("The height of the bubble in drawing units")]
        [DisplayName("Bubble Height")]
        [Category("Bubble Settings")]
        public double Height
        {
            get { return height; }
            set
            {
                if(value <= 0)
                    value = 0;
                if(height != value)
                {
                    height = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("Height"));
                }
            }
        }
        /// <summary>
        /// Same clamp-then-compare rule as Height: values of zero or less are stored as 0 and only
        /// a real change notifies.
        /// </summary>
        [Description("The distance in drawing units from the connection point to the bubble")]
        [Category("Bubble Settings")]
        [DisplayName("Horizontal Offset")]
        public double Hoffset
        {
            get { return mHoffset; }
            set
            {
                if(value <= 0)
                    value = 0;
                if(mHoffset != value)
                {
                    mHoffset = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("Hoffset"));
                }
            }
        }
        /// <summary>
        /// Accepts any value with no clamp, and Width is not adjusted here. The twice-Shift minimum
        /// is only applied the next time Width is assigned.
        /// </summary>
        [Category("Bubble Settings")]
        [Description("The distance in drawing units of the angled sides of the bubble")]
        [DisplayName("Angle Offset")]
        public double Shift
        {
            get { return shift; }
            set
            {
                if(shift != value)
                {
                    shift = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("Shift"));
                }
            }
        }
        /// <summary>
        /// Accepts any value, negatives included; ApplyDefaultStyle uses 25 for the Bubble style
        /// and 0 for the others.
        /// </summary>
        [Description("Round the edges of the bubble")]
        [Category("Bubble Settings")]
        [DisplayName("Bubble Bulge")]
        public double Bulge
        {
            get { return bulge; }
            set
            {
                if(bulge != value)
                {
                    bulge = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("Bulge"));
                }
            }
        }
        /// <summary>
        /// Offsets of zero or less are stored as 0; the default constructor starts both sides at
        /// 100.
        /// </summary>
        [Description("Distance to the Y Point")]
        [Category("Source Side")]
        [DisplayName("Source Y Point Offset")]
        public double SrcYPointOffset
        {
            get { return srcYPointOffset; }
            set 
            {
                if(value <= 0)
                    value = 0;
                if(srcYPointOffset != value)
                {
                    srcYPointOffset = value;
                if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("SrcYPointOffset"));
                }
            }
        }
        /// <summary>
        /// Same clamp to zero as SrcYPointOffset, for the destination side.
        /// </summary>
        [Category("Destination Side")]
        [DisplayName("Destination Y Point Offset")]
        [Description("Distance to the Y Point")]
        public double DestYPointOffset
        {
            get { return destYPointOffset; }
            set 
            {
                if(value <= 0)
                    value = 0;
                if(destYPointOffset != value)
                {
                    destYPointOffset = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("DestYPointOffset"));
                }
            }
        }
        /// <summary>
        /// Counts below 1 are stored as 1, so this setter always keeps at least one connector on
        /// the source side.
        /// </summary>
        [Description("The number of connectors on the source side")]
        [Category("Source Side")]
        [DisplayName("Source Side Connector Count")]
        public int SrcCount
        {
            get { return mSrcCount; }
            set
            {
                if(value <= 1)
                    value = 1;
                if(mSrcCount != value)
                {
                    mSrcCount = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("SrcCount"));
                }
            }
        }
        /// <summary>
        /// Same lower limit of 1 as SrcCount, for the destination side.
        /// </summary>
        [DisplayName("Destination Side Connector Count")]
        [Description("The number of connectors on the destination side")]
        [Category("Destination Side")]
        public int DestCount
        {
            get { return destCount; }
            set 
            {
                if(value <= 1)
                    value = 1;
                if(destCount != value)
                {
                    destCount = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("DestCount"));
                }
            }
        }
        /// <summary>
        /// The lower limit is 1, not 0, so a spacing of 0.5 or a negative spacing is stored as 1.
        /// </summary>
        [Description("Vertical spacing on the source side")]
        [Category("Source Side")]
        [DisplayName("Source Side Connector Spacing")]
        public double SrcVSpacing
        {
            get { return srcVSpacing; }
            set
            {
                if(value <= 1)
                    value = 1;
                if(srcVSpacing != value)
                {
                    srcVSpacing = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("SrcVSpacing"));
                }
            }
        }
        /// <summary>
        /// Same lower limit of 1 as SrcVSpacing.
        /// </summary>
        [DisplayName("Destination Side Connector Spacing")]
        [Category("Destination Side")]
        [Description("Vertical spacing on the destination side")]
        public double DestVSpacing
        {
            get { return destVSpacing; }
            set
            {
                if(value <= 1)
                    value = 1;
                if(destVSpacing != value)
                {
                    destVSpacing = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("DestVSpacing"));
                }
            }
        }

        /// <summary>
        /// Distances of zero or less are stored as 0; both buss flag distances start at 25 in the
        /// default constructor.
        /// </summary>
        [Category("Many Relation Settings")]
        [DisplayName("Buss Flag X Distance")]
        [Description("Buss flag horizontal distance")]
        public double BussFlagXDist
        {
            get { return bussFlagXDist; }
            set
            {
                if(value <= 0)
                    value = 0;
                if(bussFlagXDist != value)
                {
                    bussFlagXDist = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("BussFlagXDist"));
                }
            }
        }
        [Description("Buss flag vertical distance")]
        [DisplayName("Buss Flag Y Distance")]
        [Category("Many Relation Settings")]
        public double BussFlagYDist
        {
            get { return bussFlagYDist; }
            set
            {
                if(value <= 0)
                    value = 0;
                if(bussFlagYDist != value)
                {
                    bussFlagYDist = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("BussFlagYDist"));
                }
            }
        }
        /// <summary>
        /// Turning bubbles off first sends AuxTextLocation to Under and CableTextLocation to Over,
        /// even when bubbles were already off, so this also resets text placed by hand.
        /// </summary>
        [Category("Bubble Settings")]
        [DisplayName("Show Cable Bubbles")]
        [Description("Show cable bubble")]
        public bool ShowBubbles
        {
            get { return showSrcBubble; }
            set 
            {
                //set this in advance before it is checked for
                if (!value)
                {
                    AuxTextLocation = CableTextLocations.Under;
                    CableTextLocation = CableTextLocations.Over;
                }

                // The flag is stored before CableTextLocation is asked for Bubble, so that request
                // is checked against the new flag. Switching on puts the cable text in the bubble;
                // switching off turns the Bubble request into Over.
                if(showSrcBubble != value)             
                {
                    showSrcBubble = value;
                    CableTextLocation = CableTextLocations.Bubble;
                }
                // Raised on every assignment, changed or not.
                if (PropertyChanged != null && !freezePropertyChangedEvent)
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowBubbles"));
            }
        }
        /// <summary>
        /// No clamp is applied; ApplyDefaultStyle and the default constructor both use 25.
        /// </summary>
        [Description("Sets the height of the Cable Number Text in drawing units")]
        [Category("Cable Number Text")]
        [DisplayName("Cable Number Text Height")]
        public double CableTextHeight
        {
            get { return cableTextHeight; }
            set
            {
                if(cableTextHeight != value)
                {
                    cableTextHeight = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                    PropertyChanged(this, new PropertyChangedEventArgs("CableTextHeight"));
                }
            }
        }
        /// <summary>
        /// While bubbles are off, Bubble is refused and Over is stored instead. That branch
        /// notifies even when Over was already stored, while other values notify only when they
        /// change.
        /// </summary>
        [Category("Cable Number Text")]
        [Description("Sets the location of the cable number text")]
        [DisplayName("Cable Text Location")]
        public CableTextLocations CableTextLocation
        {
            get { return cableTextLocation; }
            set
            {
                if(value == CableTextLocations.Bubble && !ShowBubbles)
                {
                    this.cableTextLocation = CableTextLocations.Over;
                    if (PropertyChanged != null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("CableTextLocation"));
                    return;
                }
                if(cableTextLocation != value)
                {
                    cableTextLocation = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("CableTextLocation"));
                }
            }
        }
        /// <summary>
        /// Switching to SingleEntry while the relationship is OneToMany, ManyToOne or ManyToMany
        /// turns bubbles off, which also moves the text out of the bubble. Switching to MultiEntry
        /// or Manual changes nothing else.
        /// </summary>
        [Category("Many Relation Settings")]
        [Description("A many relation cable can have either a single entry in the database or many")]
        [DisplayName("Database Entry Mode")]
        public DatabaseEntryModes DatabaseEntryMode
        {
            get { return databaseEntryMode; }
            set
            {
                if(databaseEntryMode != value)
                {
                    databaseEntryMode = value;

                    // These are the same three relationships that IsMultiRelational tests. The
                    // field is read, so a relationship just stored by the CableRelationship setter
                    // is already seen here.
                    bool many = (cableRelationship == CableRelationships.ManyToMany || cableRelationship == CableRelationships.ManyToOne || cableRelationship == CableRelationships.OneToMany);

                    if(databaseEntryMode == DatabaseEntryModes.SingleEntry)
                    {
                        //turn off point bubbles
                        if(many)
                            this.ShowBubbles = false;
                    }
                   

                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("DatabaseEntryMode"));
                }
            }
        }
        [Browsable(false)]
        public CableBubbleDrawModes CableBubbleDrawMode
        {
            get { return cableBubbleDrawMode; }
            set
            {
                if(cableBubbleDrawMode != value)
                {
                    cableBubbleDrawMode = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("CableBubbleDrawMode"));
                }
            }
        }
        /// <summary>
        /// The new relationship is stored before the switch so that DatabaseEntryMode, when it runs
        /// its own many check, sees the new value. One-to-one and terminal relationships force
        /// SingleEntry. A many relationship keeps the entry mode but turns bubbles off if it is
        /// SingleEntry; for example, changing from OneToOne with bubbles on to OneToMany leaves
        /// SingleEntry and sets ShowBubbles false.
        /// </summary>
        public CableRelationships CableRelationship
        {
            get { return cableRelationship; }
            set
            {
                if(cableRelationship != value)
                {
                    cableRelationship = value;

                    switch(value)
                    {
                        case CableRelationships.OneToOne:
                        case CableRelationships.OneToTerminal:
                        case CableRelationships.TerminalToOne:
                            DatabaseEntryMode = DatabaseEntryModes.SingleEntry;
                            break;
                        default:
                            if(DatabaseEntryMode == DatabaseEntryModes.SingleEntry)
                                 ShowBubbles=false;
                            break;
                    }
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("CableRelationship"));
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid and from XML; the string constructor fills it from an
        /// x,y,z entry, and it is null until set.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public gPoint StartPoint
        {
            get { return startPoint; }
            set
            {
                if(startPoint != value)
                {
                    startPoint = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("StartPoint"));
                }
            }
        }
        [XmlIgnore]
        [Browsable(false)]
        public gPoint EndPoint
        {
            get { return endPoint; }
            set
            {
                if(endPoint != value)
                {
                    endPoint = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("EndPoint"));
                }
            }
        }

        /// <summary>
        /// True only for OneToMany, ManyToOne and ManyToMany; OneToOne and the two terminal
        /// relationships count as single.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool IsMultiRelational
        {
            get                                                                                                  
            {
                return CableRelationship == CableRelationships.ManyToMany || CableRelationship == CableRelationships.ManyToOne || CableRelationship == CableRelationships.OneToMany;
            }
        }

        /// <summary>
        /// Compares the horizontal distance from the point to the left edge (UpperLeft.x) and to
        /// the right edge (LowerRight.x) of the figure's bounding box, measured at the point's own
        /// y. For a box spanning x 0 to 100, x = 40 gives 40 against 60 and returns LefthandSide. A
        /// tie such as x = 50 returns RighthandSide.
        /// </summary>
        public PointOnSide PointHandSide(vdFigure Fig, gPoint PtToCheck)
        {
            Box box = Fig.BoundingBox;
            double DistToLeft, DistToRight;
            DistToLeft = PtToCheck.Distance2D(new gPoint(box.UpperLeft.x, PtToCheck.y));
            DistToRight = PtToCheck.Distance2D(new gPoint(box.LowerRight.x, PtToCheck.y));
            if (DistToLeft < DistToRight)
                return PointOnSide.LefthandSide;
            else
                return PointOnSide.RighthandSide;
        }

        /// <summary>
        /// Plain storage with no clamp and no notification.
        /// </summary>
        [Browsable(false)]
        public int Multiplier
        {
            get { return multiplier; }
            set { this.multiplier = value; }
        }
        /// <summary>
        /// Plain storage with no notification, unlike the other aux text settings.
        /// </summary>
        [DisplayName("Auxillary Text Variable")]
        [Description("Sets the variable that feed the auxillary text if displayed")]
        [Category("Auxillary Text")]
        public AuxTextVariables AuxTextVar
        {
            get { return auxTextVar; }
            set { this.auxTextVar = value; }
        }
        /// <summary>
        /// Plain storage with no notification; hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public string Handle
        {
            get { return handle; }
            set { this.handle = value; }
        }
        /// <summary>
        /// Notifies only when the value changes; the string constructor reads it from a
        /// DisplayAuxText entry.
        /// </summary>
        [Description("Display Auxillary Text")]
        [DisplayName("Display Aux Text")]
        [Category("Auxillary Text")]
        public bool DisplayAuxText
        {
            get { return showAuxText; }
            set
            {
                if(showAuxText != value)
                {
                    showAuxText = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("DisplayAuxText"));
                }
            }
        }
        /// <summary>
        /// ApplyDefaultStyle resets this to "0"; the comparison is by string value, so assigning
        /// equal text raises nothing.
        /// </summary>
        [Browsable(false)]
        public string AuxTextString
        {
            get { return auxTextString; }
            set
            {
                if(auxTextString != value)
                {
                    auxTextString = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("AuxTextString"));
                }
            }
        }
        /// <summary>
        /// While bubbles are off, Bubble is stored as Under, not Over as for the cable text, so the
        /// two texts end up on opposite sides. That branch notifies even when nothing changed.
        /// </summary>
        [Category("Auxillary Text")]
        [DisplayName("Aux Text Location")]
        [Description("Sets the location of the auxillary text")]
        public CableTextLocations AuxTextLocation
        {
            get { return auxTextLocation; }
            set
            {
                if(value == CableTextLocations.Bubble && !ShowBubbles)
                {
                    this.auxTextLocation = CableTextLocations.Under;
                    if (PropertyChanged != null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("AuxTextLocation"));
                    return;
                }
                if(auxTextLocation != value)
                {
                    auxTextLocation = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("AuxTextLocation"));
                }
            }
        }
        /// <summary>
        /// No clamp is applied; ApplyDefaultStyle sets 25, and the string constructor converts its
        /// text through DecimalChecks.
        /// </summary>
        [DisplayName("Aux Text Height")]
        [Description("Sets the height of the auxillary text in drawing units")]
        [Category("Auxillary Text")]
        public double AuxTextHeight
        {
            get { return auxTextHeight; }
            set
            {
                if(auxTextHeight != value)
                {
                    auxTextHeight = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("AuxTextHeight"));
                }
            }
        }
        /// <summary>
        /// The comparison goes through the property getter, which returns the same field, so
        /// behaviour matches the other guarded setters.
        /// </summary>
        [DisplayName("Show Buss Flag")]
        [Description("Show a directional flag")]
        [Category("Many Relation Settings")]
        public bool ShowBussFlag
        {
            get { return showBussFlag; }
            set
            {
                if(this.ShowBussFlag != value)
                {
                    showBussFlag = value;
                    if (PropertyChanged != null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("ShowBussFlag"));
                }
            }
        }

        /// <summary>
        /// Plain storage with no notification.
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Walks every public property found by reflection and appends Name=Value; to the output,
        /// for example "Width=400;Bulge=25;". A null value is written as an empty value. The order
        /// follows Type.GetProperties, which does not promise declaration order. Values use each
        /// type's own ToString, so numbers follow the current culture and enums give their member
        /// names.
        /// </summary>
        public override string ToString()
        {
            Type nType;
            System.Reflection.PropertyInfo[] pInfo;
            StringBuilder sb;
            string sVal;
            object oTest;


            nType = this.GetType();
            pInfo = nType.GetProperties();
            sb = new StringBuilder();
            sVal = string.Empty;

            foreach (System.Reflection.PropertyInfo pi in pInfo)
            {
                oTest = pi.GetValue(this, null);
                if (oTest != null)
                {
                    sVal = pi.GetValue(this, null).ToString();
                }
                else
                {
                    sVal = string.Empty;
                }

                // An exception while appending is swallowed, so only this property is left out;
                // exceptions from GetValue above are not caught.
                try
                {
                    sb.Append(pi.Name + "=" + sVal + ";");
                }
                catch { }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Plain storage with no clamp and no notification; DestYPointIndex below is the same.
        /// </summary>
        public int SrcYPointIndex
        {
            get { return srcYPointIndex; }
            set { srcYPointIndex = value; }
        }
        public int DestYPointIndex
        {
            get { return destYPointIndex; }
            set { destYPointIndex = value; }
        }
        /// <summary>
        /// Turning this on forces SingleEntry, which for a many relationship also turns bubbles
        /// off. Turning it off leaves the entry mode as it is.
        /// </summary>
        public bool ReplaceWithPointers
        {
            get { return replaceWithPointers; }
            set 
            {
                if(replaceWithPointers != value)
                {
                    replaceWithPointers = value;
                    if(value)
                        DatabaseEntryMode = DatabaseEntryModes.SingleEntry;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("ReplaceWithPointers"));
                }

            }
        }
        /// <summary>
        /// No clamp is applied; both terminal offsets start at 400 in the default constructor.
        /// </summary>
        [Category("Source Side")]
        public double SrcTerminalOffset
        {
            get { return srcTerminalOffset; }
            set 
            {
                if(srcTerminalOffset != value)
                {
                    srcTerminalOffset = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("SrcTerminalOffset"));
                }
            }
        }
        [Category("Destination Side")]
        public double DestTerminalOffset
        {
            get { return destTerminalOffset; }
            set 
            {
                if(destTerminalOffset != value)
                {
                    destTerminalOffset = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("DestTerminalOffset"));
                }
            }
        }
        /// <summary>
        /// ApplyDefaultStyle sets both terminals to an empty string. The string constructor takes
        /// the text after the first colon, so a terminal name containing ':' is cut short.
        /// </summary>
        [Category("Source Side")]
        public string SrcTerminal
        {
            get { return srcTerminal; }
            set
            {
                if(srcTerminal != value)
                {
                    srcTerminal = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("SrcTerminal"));
                }
            }
        }
        [Category("Destination Side")]
        public string DestTerminal
        {
            get { return destTerminal; }
            set
            {
                if(destTerminal != value)
                {
                    destTerminal = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("DestTerminal"));
                }
            }
        }
        /// <summary>
        /// Notifies only when the text changes; the string constructor reads it from a
        /// DefaultPointerStyle entry.
        /// </summary>
        public string DefaultPointerStyle 
        {
            get { return defaultPointerStyle; }
            set 
            {
                if(defaultPointerStyle != value)
                {
                    defaultPointerStyle = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("DefaultPointerStyle"));
                }
            }
        }
        /// <summary>
        /// This method allows allows others to freeze the events from firing when things are being set
        /// in order to do other things. At the end the set to false will take affect.
        /// </summary>
        /// <param name="freeze"></param>
        [Browsable(false)]
        public void FreezePropertyChangedEvent(bool freeze)
        {
            // Changes made while frozen are not replayed when the flag is cleared; only later
            // assignments raise PropertyChanged again.
            freezePropertyChangedEvent = freeze;
        }
       
        /// <summary>
        /// Result of PointHandSide; a point exactly midway between the edges counts as
        /// RighthandSide.
        /// </summary>
        public enum PointOnSide
        {
            LefthandSide,
            RighthandSide
        }

        /// <summary>
        /// Notifies only when the text changes; nothing in this class sets it apart from this
        /// property.
        /// </summary>
        public string SignalType
        {
            get { return signalType; }
            set
            {
                if(signalType != value)
                {
                    signalType = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("SignalType"));
                }
            }
           
        }
      
    
        /// <summary>
        /// Like ReplaceWithPointers, turning this on forces SingleEntry and can therefore turn
        /// bubbles off for a many relationship.
        /// </summary>
        public bool ManualDraw
        {
            get { return manualDraw; }
            set
            {
                if(manualDraw != value)
                {
                    manualDraw = value;
                    if(value == true)
                        this.DatabaseEntryMode = DatabaseEntryModes.SingleEntry;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                        PropertyChanged(this, new PropertyChangedEventArgs("ManualDraw"));
                }
            }
        }

        /// <summary>
        /// No clamp is applied; the default constructor sets 150 here and 100 for ARYoffset.
        /// </summary>
        public double ARXoffset
        {
            get { return aRXoffset; }
            set
            {
                if(aRXoffset != value)
                {
                    aRXoffset = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("ARXoffset"));
                }
            }
        }

        /// <summary>
        /// Same notify-on-change rule as ARXoffset, with no clamp.
        /// </summary>
        public double ARYoffset
        {
            get { return aRYoffset; }
            set
            {
                if(aRYoffset != value)
                {
                    aRYoffset = value;
                    if(PropertyChanged!=null && !freezePropertyChangedEvent)
                         PropertyChanged(this, new PropertyChangedEventArgs("ARYoffset"));
                }
            }
        }

        /// <summary>
        /// Same notify-on-change rule as the other setters, written as an early return.
        /// </summary>
        public string AuxTextFormat
        {
            get { return auxTextFormat; }
            set
            {
                if (auxTextFormat == value)
                    return;

                auxTextFormat = value;
                if (PropertyChanged != null && !freezePropertyChangedEvent)
                    PropertyChanged(this, new PropertyChangedEventArgs("AuxTextFormat"));
            }
        }

        /// <summary>
        /// Same early-return pattern; ApplyDefaultStyle and both constructors leave it false unless
        /// the string holds DrawBackwards:True.
        /// </summary>
        public bool DrawBackwards
        {
            get { return drawBackwards; }
            set
            {
                if (drawBackwards == value)
                    return;

                drawBackwards = value;
                if (PropertyChanged != null && !freezePropertyChangedEvent)
                    PropertyChanged(this, new PropertyChangedEventArgs("DrawBackwards"));
            }
        }

        /// <summary>
        /// The names are matched by the ClsPos entry of the string constructor; Top is the field
        /// default until something assigns the position.
        /// </summary>
        public enum YpointPositions
        {
            Top,
            Middle,
            Bottom,
            Auto
        }
        /// <summary>
        /// Over is the first member, so both text locations start at Over until assigned.
        /// </summary>
        public enum CableTextLocations
        {
            Over,
            Under,
            Bubble
        }
        /// <summary>
        /// Selects the geometry set applied by ApplyDefaultStyle; None zeroes the bubble and turns
        /// bubbles off.
        /// </summary>
        public enum CableBubbleStyles
        {
            Bubble,
            Rectangle,
            AngleBox,
            None
        };
        /// <summary>
        /// OneToOne is the first member, so a new instance starts one-to-one without the setter
        /// running.
        /// </summary>
        public enum CableRelationships
        {
            OneToOne,
            OneToMany,
            ManyToOne,
            ManyToMany,
            OneToTerminal,
            TerminalToOne
        }
        /// <summary>
        /// SingleEntry is the first member and therefore the starting mode; Manual cannot be read
        /// by the string constructor.
        /// </summary>
        public enum DatabaseEntryModes
        {
            SingleEntry,
            MultiEntry,
            Manual
        }
        public enum CableEntryPositions
        {
            LeftHandSide,
            RightHandSide,
            TopSide,
            BottomSide
        }
        /// <summary>
        /// Member names match the AuxTextVar values the string constructor accepts.
        /// </summary>
        public enum AuxTextVariables
        {
            CircuitNumber,
            IPAddress,
            Length,
            User1,
            User2,
            User3,
            User4,
            CableType
        };
        /// <summary>
        /// Normal is the first member and therefore the starting mode; the setter notifies on
        /// change and the property is hidden from the grid.
        /// </summary>
        public enum CableBubbleDrawModes
        {
            Normal,
            Rubberband
        }
        /// <summary>
        /// Raised by the setters with the property name as argument. Each raise checks for a
        /// handler first, and none happen while notifications are frozen.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
