/*
 * Stores and reads a fixed set of named string extended properties in a VectorDraw figure's
 * XProperties collection. SetWCXD tags a figure once with nine properties: entity type, four
 * DB_REF values, association, source, destination and version. It skips any figure that already
 * carries DB_REF_1. Each Get method looks up one name and returns its value as a string, or null
 * when the figure, the collection entry or the value is missing. The Set methods only overwrite
 * properties that already exist, so a figure must be tagged first for them to report true.
 */
using System;
using VectorDraw.Geometry;
using System.Xml.Serialization;
using VectorDraw.Render;
using VectorDraw.Serialize;
using System.Diagnostics;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VisioConverter
{
    public class XDataFunctions
    {
        /// <summary>
        /// Plain value holder for one figure's extended data. Because it is a struct, assigning it
        /// copies every field instead of sharing a reference. CloseSet corresponds to the WCClose
        /// name read by GetWCCloseSet; the other fields line up with the property names written by
        /// SetWCXD.
        /// </summary>
        public struct XDBuf
        {
            public string EquipType;
            public string DB_Ref_1;
            public string DB_Ref_2;
            public string DB_Ref_3;
            public string DB_Ref_4;
            public string Assoc;
            public string SRC;
            public string DST;
            public string CloseSet;
        }

        /// <summary>
        /// A single static buffer shared by every caller in the process, with no locking around it.
        /// </summary>
        public static XDBuf m_XDBuf;

        /// <summary>
        /// Ent must not be null, because this method dereferences it without a check. The presence
        /// of DB_REF_1 is the already-tagged marker, so a second call with new values changes
        /// nothing and the first values remain.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetWCXD(vdFigure Ent, string Entity_Type, string DB_Ref_1, string DB_Ref_2, string DB_Ref_3, string DB_Ref_4, string Assoc, string SRC, string DST, string Version)
        {
            vdXProperty vdxp;
            // A figure with no extended properties skips the lookup and goes straight to receiving
            // the full set of nine.
            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("DB_REF_1");
                if (vdxp != null)
                {
                    return;
                }
            }
            // WCClose is not among the nine names added here. GetWCCloseSet therefore finds
            // nothing on a figure whose only extended data came from this method.
            vdxp = Ent.XProperties.Add("WCEntity_Type");
            // Each null argument is stored as an empty string rather than null. For example,
            // passing Entity_Type = null makes GetWCEntity_Type later return "" instead of null,
            // and the same holds for the other eight values below.
            vdxp.PropValue = (Entity_Type == null) ? string.Empty : Entity_Type;

            vdxp = Ent.XProperties.Add("DB_REF_1");
            vdxp.PropValue = (DB_Ref_1 == null) ? string.Empty : DB_Ref_1;

            vdxp = Ent.XProperties.Add("DB_REF_2");
            vdxp.PropValue = (DB_Ref_2 == null) ? string.Empty : DB_Ref_2;

            vdxp = Ent.XProperties.Add("DB_REF_3");
            vdxp.PropValue = (DB_Ref_3 == null) ? string.Empty : DB_Ref_3;

            vdxp = Ent.XProperties.Add("DB_REF_4");
            vdxp.PropValue = (DB_Ref_4 == null) ? string.Empty : DB_Ref_4;

            vdxp = Ent.XProperties.Add("WCASSOC");
            vdxp.PropValue = (Assoc == null) ? string.Empty : Assoc;

            vdxp = Ent.XProperties.Add("WCSRC");
            vdxp.PropValue = (SRC == null) ? string.Empty : SRC;

            vdxp = Ent.XProperties.Add("WCDST");
            vdxp.PropValue = (DST == null) ? string.Empty : DST;

            vdxp = Ent.XProperties.Add("WCOBJECTVersion");
            vdxp.PropValue = (Version == null) ? string.Empty : Version;
        }

        /// <summary>
        /// Returns null for a null figure, an empty collection, a missing name or a null value;
        /// otherwise it returns the value's ToString(). The second FindName repeats the first
        /// lookup with the same name, so its null branch matters only if the collection changed in
        /// between. Every getter below follows this same shape.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWCEntity_Type(vdFigure Ent)
        {
            vdXProperty vdxp = null;
            // The null figure is rejected before XProperties is touched, so callers may pass an
            // unresolved figure and simply get null.
            if (Ent == null) return null;

            // An empty collection returns null without searching, the same result as a missing
            // name.
            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("WCEntity_Type");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("WCEntity_Type");
                    if (vdxp == null)
                        return null;
                    if (vdxp.PropValue == null)
                        return null;
                    return vdxp.PropValue.ToString();
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// A non-null result, even "", means DB_REF_1 exists on the figure, so SetWCXD would leave
        /// that figure unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWCDB_REF_1(vdFigure Ent)
        {
            vdXProperty vdxp = null;
            if (Ent == null) return null;

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("DB_REF_1");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("DB_REF_1");
                    if (vdxp == null)
                        return null;
                    if (vdxp.PropValue == null)
                        return null;
                    return vdxp.PropValue.ToString();
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// Same null rules as GetWCDB_REF_1, applied to DB_REF_2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWCDB_REF_2(vdFigure Ent)
        {
            vdXProperty vdxp = null;
            if (Ent == null) return null;

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("DB_REF_2");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("DB_REF_2");
                    if (vdxp == null)
                        return null;
                    if (vdxp.PropValue == null)
                        return null;
                    return vdxp.PropValue.ToString();
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// Same null rules as GetWCDB_REF_1, applied to DB_REF_3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWCDB_REF_3(vdFigure Ent)
        {
            vdXProperty vdxp = null;
            if (Ent == null) return null;

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("DB_REF_3");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("DB_REF_3");
                    if (vdxp == null)
                        return null;
                    if (vdxp.PropValue == null)
                        return null;
                    return vdxp.PropValue.ToString();
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// Same null rules as GetWCDB_REF_1, applied to DB_REF_4.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWCDB_REF_4(vdFigure Ent)
        {
            vdXProperty vdxp = null;
            if (Ent == null) return null;

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("DB_REF_4");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("DB_REF_4");
                    if (vdxp == null)
                        return null;
                    if (vdxp.PropValue == null)
                        return null;
                    return vdxp.PropValue.ToString();
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Reads the WCASSOC association value with the same null rules as the other getters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWCASSOC(vdFigure Ent)
        {
            vdXProperty vdxp = null;
            if (Ent == null) return null;

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("WCASSOC");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("WCASSOC");
                    if (vdxp == null)
                        return null;
                    if (vdxp.PropValue == null)
                        return null;
                    return vdxp.PropValue.ToString();
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// Reads the WCSRC value, returning null whenever the figure, the property or its value is
        /// absent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWCSRC(vdFigure Ent)
        {
            vdXProperty vdxp = null;
            if (Ent == null) return null;

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("WCSRC");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("WCSRC");
                    if (vdxp == null)
                        return null;
                    if (vdxp.PropValue == null)
                        return null;
                    return vdxp.PropValue.ToString();
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// Reads the WCDST value, returning null whenever the figure, the property or its value is
        /// absent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWCDST(vdFigure Ent)
        {
            vdXProperty vdxp = null;
            if (Ent == null) return null;

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("WCDST");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("WCDST");
                    if (vdxp == null)
                        return null;
                    if (vdxp.PropValue == null)
                        return null;
                    return vdxp.PropValue.ToString();
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Unlike the other getters, this one reads the name WCClose rather than a name matching
        /// the method, and it upper-cases the text with the current culture. A stored "yes" comes
        /// back as "YES", so callers should compare against upper-case text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetWCCloseSet(vdFigure Ent)
        {
            vdXProperty vdxp = null;
            if (Ent == null) return null;

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("WCClose");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("WCClose");
                    if (vdxp == null)
                        return null;
                    if (vdxp.PropValue == null)
                        return null;
                    return vdxp.PropValue.ToString().ToUpper();
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Only overwrites a DB_REF_1 property that already exists and never creates it. It returns
        /// false for a null figure, a figure with no extended properties, or a figure without that
        /// name. Value is assigned as given, so unlike SetWCXD a null can be written here, and
        /// GetWCDB_REF_1 then reports null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetWCDB_REF_1(vdFigure Ent, string Value)
        {
            bool bRes = false;
            vdXProperty vdxp = null;
            if (Ent == null)
            {
                bRes = false;
                return bRes;
            }

            // When the collection is empty, this block is skipped and bRes keeps its initial
            // false.
            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("DB_REF_1");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("DB_REF_1");
                    if (vdxp == null)
                        return false;
                    vdxp.PropValue = Value;
                    // The figure's Update is called after the write, and only then is true
                    // returned. Of the setters, just the four DB_REF ones make this call; the
                    // WCASSOC, WCSRC and WCDST setters return without it.
                    Ent.Update();
                    bRes = true;
                }
                else bRes = false;
            }
            return bRes;
        }
        /// <summary>
        /// Same contract as SetWCDB_REF_1 for DB_REF_2: the property must already exist, and a
        /// successful write is followed by Ent.Update() and true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetWCDB_REF_2(vdFigure Ent, string Value)
        {
            bool bRes = false;
            vdXProperty vdxp = null;
            if (Ent == null)
            {
                bRes = false;
                return bRes;
            }

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("DB_REF_2");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("DB_REF_2");
                    if (vdxp == null)
                        return false;
                    vdxp.PropValue = Value;
                    Ent.Update();
                    bRes = true;
                }
                else bRes = false;
            }
            return bRes;
        }
        /// <summary>
        /// Same contract as SetWCDB_REF_1 for DB_REF_3: the property must already exist, and a
        /// successful write is followed by Ent.Update() and true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetWCDB_REF_3(vdFigure Ent, string Value)
        {
            bool bRes = false;
            vdXProperty vdxp = null;
            if (Ent == null)
            {
                bRes = false;
                return bRes;
            }

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("DB_REF_3");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("DB_REF_3");
                    if (vdxp == null)
                        return false;
                    vdxp.PropValue = Value;
                    Ent.Update();
                    bRes = true;
                }
                else bRes = false;
            }
            return bRes;
        }
        /// <summary>
        /// Same contract as SetWCDB_REF_1 for DB_REF_4: the property must already exist, and a
        /// successful write is followed by Ent.Update() and true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetWCDB_REF_4(vdFigure Ent, string Value)
        {
            bool bRes = false;
            vdXProperty vdxp = null;
            if (Ent == null)
            {
                bRes = false;
                return bRes;
            }

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("DB_REF_4");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("DB_REF_4");
                    if (vdxp == null)
                        return false;
                    vdxp.PropValue = Value;
                    Ent.Update();
                    bRes = true;
                }
                else bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Returns false unless WCASSOC is already present, as with the DB_REF setters. After
        /// writing Value as given, it returns true without calling Ent.Update().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetWCASSOC(vdFigure Ent, string Value)
        {
            bool bRes = false;
            vdXProperty vdxp = null;
            if (Ent == null)
            {
                bRes = false;
                return bRes;
            }

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("WCASSOC");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("WCASSOC");
                    if (vdxp == null) vdxp = Ent.XProperties.Add("WCASSOC");
                    vdxp.PropValue = Value;
                    bRes = true;
                }
                else bRes = false;
            }
            return bRes;
        }
        /// <summary>
        /// Overwrites an existing WCSRC and returns true. It returns false for a null figure, an
        /// empty collection or a missing name, and it does not call Ent.Update().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetWCSRC(vdFigure Ent, string Value)
        {
            bool bRes = false;
            vdXProperty vdxp = null;
            if (Ent == null)
            {
                bRes = false;
                return bRes;
            }

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("WCSRC");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("WCSRC");
                    if (vdxp == null) vdxp = Ent.XProperties.Add("WCSRC");
                    vdxp.PropValue = Value;
                    bRes = true;
                }
                else bRes = false;
            }
            return bRes;
        }
        /// <summary>
        /// Overwrites an existing WCDST and returns true. It returns false for a null figure, an
        /// empty collection or a missing name, and it does not call Ent.Update().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetWCDST(vdFigure Ent, string Value)
        {
            bool bRes = false;
            vdXProperty vdxp = null;
            if (Ent == null)
            {
                bRes = false;
                return bRes;
            }

            if (Ent.XProperties.Count != 0)
            {
                vdxp = Ent.XProperties.FindName("WCDST");
                if (vdxp != null)
                {
                    vdxp = Ent.XProperties.FindName("WCDST");
                    if (vdxp == null) vdxp = Ent.XProperties.Add("WCDST");
                    vdxp.PropValue = Value;
                    bRes = true;
                }
                else bRes = false;
            }
            return bRes;
        }
    }
}
