/*
 * Declares generated typed-DataSet row-change event arguments and handler delegates for
 * KDFDataSet, plus FKDFDateTimeConverter. Each event argument class pairs a row with the
 * DataRowAction applied to it. The converter maps a DateTime to an integer day count or minute
 * count measured from DateTime.MinValue and shifted by ALIGNMENT, maps DateTime.MinValue itself to
 * 0, and converts those counts back. It also decodes a packed short into a TimeSpan.
 */
using System;

namespace Cyvetro.Kadry.KDFAppServices {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class KDFDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class BASPROGRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Both fields are set only by the constructor and read through Row and Action, so the
            /// argument keeps the row and action it was raised with.
            /// </summary>
            private BASPROGRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public BASPROGRowChangeEvent(BASPROGRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public BASPROGRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SETTINGSRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Same pattern as BASPROGRowChangeEvent, for SETTINGS rows.
            /// </summary>
            private SETTINGSRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SETTINGSRowChangeEvent(SETTINGSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SETTINGSRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class HRV_ROWSRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Same pattern, for HRV_ROWS rows.
            /// </summary>
            private HRV_ROWSRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public HRV_ROWSRowChangeEvent(HRV_ROWSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public HRV_ROWSRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class HRV_ITEMSRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Same pattern, for HRV_ITEMS rows.
            /// </summary>
            private HRV_ITEMSRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public HRV_ITEMSRowChangeEvent(HRV_ITEMSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public HRV_ITEMSRow Row {
                get {
                    return this.eventRow;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        /// <summary>
        /// One handler signature per table; each receives the sender and that table's row-change
        /// event argument.
        /// </summary>
        public delegate void BASPROGRowChangeEventHandler(object sender, BASPROGRowChangeEvent e);
        public delegate void DEF_ZDARZENRowChangeEventHandler(object sender, DEF_ZDARZENRowChangeEvent e);
        public delegate void HRV_ITEMSRowChangeEventHandler(object sender, HRV_ITEMSRowChangeEvent e);
        public delegate void HRV_ROWSRowChangeEventHandler(object sender, HRV_ROWSRowChangeEvent e);
        public delegate void INST_ZDARZENRowChangeEventHandler(object sender, INST_ZDARZENRowChangeEvent e);
        public delegate void KLASYRowChangeEventHandler(object sender, KLASYRowChangeEvent e);
        public delegate void OKRESYRowChangeEventHandler(object sender, OKRESYRowChangeEvent e);
        public delegate void RCPRowChangeEventHandler(object sender, RCPRowChangeEvent e);
        public delegate void RELACJERowChangeEventHandler(object sender, RELACJERowChangeEvent e);
        public delegate void SETTINGSRowChangeEventHandler(object sender, SETTINGSRowChangeEvent e);
        public delegate void SKLADNIKIRowChangeEventHandler(object sender, SKLADNIKIRowChangeEvent e);
        public delegate void VV_PRACOWNICYRowChangeEventHandler(object sender, VV_PRACOWNICYRowChangeEvent e);
    }

    /// <summary>
    /// Konwerter danych z DataBaseFormat na DateTime i odwrotnie
    /// </summary>
    public static class FKDFDateTimeConverter {
        /// <summary>
        /// Added to every day count except the one for DateTime.MinValue; day counts at or below it
        /// convert back to DateTime.MinValue.
        /// </summary>
        private static readonly int ALIGNMENT = 367;
        private static readonly int LICZBA_MINUT_W_DOBIE = 24 * 60;
        #region Liczba dni i minut do daty i czasu
        /// <summary>
        /// Counts whole days from DateTime.MinValue to the date part of czas, plus 367, so the time
        /// of day is ignored. Only the exact value DateTime.MinValue gives 0: the day after it
        /// gives 1 + 367 = 368, while DateTime.MinValue with a time of day gives 367.
        /// </summary>
        public static int LiczbaDni(DateTime czas) {
            if (DateTime.Equals(czas, DateTime.MinValue)) return 0;
            return czas.Date.Subtract(DateTime.MinValue).Days + ALIGNMENT;
        }
        /// <summary>
        /// Day count times 1440 plus minutes past midnight; seconds are dropped. The day after
        /// DateTime.MinValue at 01:30 gives 368 * 1440 + 90 = 530010. Day counts above 1,491,307
        /// push the result past int.MaxValue.
        /// </summary>
        public static int LiczbaMinut(DateTime czas) {
            if (DateTime.Equals(czas, DateTime.MinValue)) return 0;
            return LiczbaDni(czas) * LICZBA_MINUT_W_DOBIE + czas.Hour * 60 + czas.Minute;
        }
        /// <summary>
        /// Inverse of LiczbaDni, with a zero time of day: 368 gives the day after
        /// DateTime.MinValue, while 367, 0 and negative counts all give DateTime.MinValue.
        /// </summary>
        public static DateTime Data(int dni) {
            if (dni <= ALIGNMENT) return DateTime.MinValue;
            return DateTime.MinValue.AddDays(dni - ALIGNMENT);
        }
        /// <summary>
        /// Integer division splits the count into days and leftover minutes: 530010 / 1440 = 368
        /// days remainder 90, giving 01:30 on the day after DateTime.MinValue. A day part of 367 or
        /// less, including 0 and negative counts, gives DateTime.MinValue.
        /// </summary>
        public static DateTime Czas(int minuty) {
            if (minuty / LICZBA_MINUT_W_DOBIE <= ALIGNMENT) return DateTime.MinValue;

            return Data(minuty / LICZBA_MINUT_W_DOBIE).AddMinutes(minuty % LICZBA_MINUT_W_DOBIE);
        }
        #endregion
        /// <summary>
        /// Interpretacja wartości pola KDFOBSADY.AM_CZAS
        /// </summary>
        public static TimeSpan GetTimeFromAmTime(short amTime) {
            // The high byte of amTime gives hours and the low byte gives minutes. Masking the
            // int-promoted value with 0xFF00 keeps hours in 0..255 even for negative shorts. E.g.
            // 0x081E gives 8:30, and 0x0146 gives 1 hour plus 70 minutes, which TimeSpan
            // normalizes to 2:10.
            var value = (amTime & 0xFF00) >> 8;
            var minuts = amTime & byte.MaxValue;
            return new TimeSpan(value, minuts, 0);
        }
    }}
