/*
 * Defines serializable model objects for event definitions, resource balance types, per-employee
 * balances, period–employee pairs and employee event instances. Each object is filled from the
 * current row of a DbDataReader by its Read method or deep-copied from another instance by
 * CopyFrom. Read looks up columns by prefix plus column name, with the prefix taken from a
 * per-type key in the shared columns dictionary, so one joined row can feed several nested
 * objects. EmployeeEvent.Read builds its EventType and KDFEmployee from the same row,
 * EventType.Read adds a BalanceType when its balance flag is set, and BalanceEmployee.Read builds
 * a BalanceType and KDFEmployee the same way. The bool properties test bits of short flag fields
 * against FKDFEmployeeEvents constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Text;

using Symfonia.Common.DAL;
using Symfonia.Common.DAL.SqlBuilder;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.User;
using Symfonia.Common.Tools;
using Cyvetro.Common.Interfaces;

namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// A balance (resource) definition. Identifier and Name can be set from any IBalanceType, but
    /// the resource counters have no setters and change only through Read or through CopyFrom from
    /// another concrete BalanceType.
    /// </summary>
    [Serializable]
    public class BalanceType : IBalanceType, ICopyFrom, IDRInterpreter
    {
        #region Private Members
        /// <summary>
        /// Unique identifier for this object
        /// </summary>
        private IIdentifier m_Identifier;
        private string m_Name;
        /// <summary>
        /// Filled only from the optional resname column in Read, or by CopyFrom from another
        /// BalanceType; ToString puts it before the name.
        /// </summary>
        private string m_ResName;
        /// <summary>
        /// DefZdarzen::Resources
        /// </summary>
        /// <remarks>
        /// This is a bitfield describing the resources of this absence
        /// 0 ResName
        /// 1 NawResource
        /// 2 RezimeNW
        /// 3 Brak Zasobu
        /// 4 OnlineResource
        /// </remarks>
        private int m_Resources;

        /// <summary>
        /// DefZdarzen::resWymZal
        /// </summary>
        private int m_ResDimBehind;

        /// <summary>
        /// DefZdarzen::resWym
        /// </summary>
        private int m_ResDim;

        /// <summary>
        /// DefZdarzen::resUsed
        /// </summary> 
        private int m_ResUsed;

        /// <summary>
        /// DefZdarzen::resValZal
        /// </summary>
        private int m_ResUsedBehind;

        /// <summary>
        /// DefZdarzen::resLimit
        /// </summary>
        private int m_ResLeft;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor de base
        /// </summary>
        public BalanceType()
        {
        }

        /// <summary>
        /// Constructor używany do tworzenia obiektu z kopii
        /// </summary>
        /// <param name="bt"></param>
        public BalanceType(IBalanceType bt)
        {
            // A null argument, or one that is not an IBalanceType, leaves every field at its
            // default.
            CopyFrom(bt);
        }
        #endregion

        /// <summary>
        /// Static and shared by all instances; Read uses it only for the column names it appends to
        /// the prefix.
        /// </summary>
        public static readonly KDFDataSet.DEF_ZDARZENDataTable DEF_ZDARZEN =
            new KDFDataSet.DEF_ZDARZENDataTable();

        /// <summary>
        /// Colum pattern to read BalanceType from DbDataReader 
        /// </summary>
        public static readonly string ColumnsPrefixKey = "BalanceType_ColumnsPrefixKey";

        /// <summary>
        /// Colum resName from view VIEW_RESNAME
        /// </summary>
        public static readonly string ColumnResName = "resname";
        #region ICopyFrom Members
        /// <summary>
        /// metoda ICopyFrom
        /// </summary>
        /// <param name="obj"></param>
        public void CopyFrom(object obj)
        {
            // The "as" cast gives null for any other type, and then the method changes nothing, so
            // the current values are kept.
            IBalanceType cf = obj as IBalanceType;
            if (cf != null)
            {
                if (cf.Identifier != null)
                {
                    // A new CIdentifier is built from the source's, so the copy and the source do
                    // not hold the same identifier instance.
                    m_Identifier = new CIdentifier(cf.Identifier);
                }
                else
                {
                    m_Identifier = null;
                }
                m_Name = cf.Name;
                
                // The resource counters are not on IBalanceType, so they can only come from a
                // concrete BalanceType; copying from any other implementation leaves them at their
                // current values (0 on a new object).
                BalanceType bt = cf as BalanceType;
                if (bt != null)
                {
                    m_Resources = bt.Resources;
                    m_ResName = bt.ResName;
                    m_ResDim  = bt.ResDim;
                    m_ResLeft = bt.ResLeft;
                    m_ResUsed = bt.ResUsed;
                    m_ResDimBehind = bt.ResDimBehind;
                    m_ResUsedBehind = bt.ResUsedBehind;
                }
            }
        }
        #endregion

        #region IBalanceType Members
        public IIdentifier Identifier
        {
            get
            {
                return m_Identifier;
            }
            set
            {
                m_Identifier = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// True for any non-zero ResDim, negative values included; a ResDim of 0, which is also
        /// what Read leaves when the column is not an int, gives false.
        /// </summary>
        public bool HasDimension
        {
            get
            {
                return m_ResDim != 0;
            }
        }
        public bool HasDimensionBehind
        {
            get
            {
                return m_ResDimBehind != 0;
            }
        }

        #endregion

        #region Public members
        public string ResName
        {
            get
            {
                return m_ResName;
            }
        }

        public int Resources
        {
            get
            {
                return m_Resources;
            }

        }
        public int ResDimBehind
        {
            get
            {
                return m_ResDimBehind;
            }

        }
        public int ResDim
        {
            get
            {
                return m_ResDim;
            }

        }
        public int ResUsed
        {
            get
            {
                return m_ResUsed;
            }

        }
        public int ResUsedBehind
        {
            get
            {
                return m_ResUsedBehind;
            }

        }
        public int ResLeft
        {
            get
            {
                return m_ResLeft;
            }

        }

        /// <summary>
        /// A ResName of "UW" and a Name of "Leave" give "UW - Leave"; a null ResName gives " -
        /// Leave" because string concatenation treats null as empty.
        /// </summary>
        public override string ToString()
        {
            return m_ResName + " - " + m_Name;
        }
        #endregion

        #region IDRInterpreter Members

        /// <summary>
        /// Fills this object from the current reader row and returns true whenever it does not
        /// throw. The id, name and resources columns are required; the counter columns are
        /// optional.
        /// </summary>
        public bool Read(System.Data.Common.DbDataReader dbReader, Dictionary<string, string> columns)
        {
            string prefix = string.Empty;
            // TryGetValue sets prefix to null when the key is missing, and null plus a column name
            // is just that name, so the columns are then looked up without a prefix. With a prefix
            // "bt_", the id is read from "bt_" followed by the DEF_ZDARZEN id column name.
            columns.TryGetValue(ColumnsPrefixKey, out prefix);

            // These three values are cast directly, so the columns must exist and hold a non-null
            // int or string; a DBNull would make the cast throw. The Guid part of the identifier
            // is always Guid.Empty.
            m_Identifier = new CIdentifier((int)dbReader[prefix + BalanceType.DEF_ZDARZEN.idColumn.ColumnName], Guid.Empty);
            m_Name = (string)dbReader[prefix + BalanceType.DEF_ZDARZEN.nazwaColumn.ColumnName];
            m_Resources = (int)dbReader[prefix + BalanceType.DEF_ZDARZEN.resourcesColumn.ColumnName];

            // The resname column is optional. Any exception while reading it is swallowed, and
            // m_ResName keeps what it held before (null on a new object).
            try
            {
                m_ResName = (string)dbReader[prefix + BalanceType.ColumnResName];
            }
            catch
            {
            }

            // Each counter is assigned only when the value is boxed as an int. A DBNull or any
            // other type leaves the field unchanged, which is 0 on a new object, and HasDimension
            // and HasDimensionBehind then report no dimension.
            if (dbReader[prefix + BalanceType.DEF_ZDARZEN.resusedColumn.ColumnName] is int)
            {
                m_ResUsed = (int)dbReader[prefix + BalanceType.DEF_ZDARZEN.resusedColumn.ColumnName];
            }

            if (dbReader[prefix + BalanceType.DEF_ZDARZEN.reslimitColumn.ColumnName] is int)
            {
                m_ResLeft = (int)dbReader[prefix + BalanceType.DEF_ZDARZEN.reslimitColumn.ColumnName];
            }

            if (dbReader[prefix + BalanceType.DEF_ZDARZEN.reswymiarColumn.ColumnName] is int)
            {
                m_ResDim = (int)dbReader[prefix + BalanceType.DEF_ZDARZEN.reswymiarColumn.ColumnName];
            }

            if (dbReader[prefix + BalanceType.DEF_ZDARZEN.reswymzalColumn.ColumnName] is int)
            {
                m_ResDimBehind = (int)dbReader[prefix + BalanceType.DEF_ZDARZEN.reswymzalColumn.ColumnName];
            }

            if (dbReader[prefix + BalanceType.DEF_ZDARZEN.resvalzalColumn.ColumnName] is int)
            {
                m_ResUsedBehind = (int)dbReader[prefix + BalanceType.DEF_ZDARZEN.resvalzalColumn.ColumnName];
            }
            // There is no path that returns false, so callers that test the result, such as
            // BalanceEmployee.Read, always accept the object.
            return true;
        }
        #endregion
    }

    /// <summary>
    /// An event definition with its name, three flag words and an optional balance type. The flag
    /// properties decide whether an event of this type is an absence, a plan, needs acceptance or
    /// carries a balance.
    /// </summary>
    [Serializable]
    public class EventType : IEventType, IDRInterpreter, ICopyFrom
    {
        #region Private Members
        private IIdentifier m_Identifier;
        private string m_Name;
        private IBalanceType m_BalanceType;

        /// <summary>
        /// No public setters exist for these flags; only Read and CopyFrom from another EventType
        /// assign them.
        /// </summary>
        private short m_flagi1;
        private short m_flagi3;
        private short m_flagi4;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor de base
        /// </summary>
        public EventType()
        {
        }

        /// <summary>
        /// Constructor używany do tworzenia obiektu z kopii
        /// </summary>
        /// <param name="et"></param>
        public EventType(IEventType et)
        {
            // Goes through CopyFrom, so a null source leaves all fields at their defaults.
            CopyFrom(et);
        }
        #endregion

        /// <summary>
        /// A separate static table instance, used only for the column names in Read.
        /// </summary>
        public static readonly KDFDataSet.DEF_ZDARZENDataTable DEF_ZDARZEN =
            new KDFDataSet.DEF_ZDARZENDataTable();

        /// <summary>
        /// Colum pattern to read EventType from DbDataReader 
        /// </summary>
        public static readonly string ColumnsPrefixKey = "EventType_ColumnsPrefixKey";

        #region ICopyFrom Members
        /// <summary>
        /// Kopiowanie obiektu
        /// </summary>
        /// <param name="obj">obiekt slużący jako wzór przy kopiowaniu</param>
        public void CopyFrom(object obj)
        {
            // Identifier, name and balance type come from the interface; the flag words are only
            // available on the concrete class and are handled after this block.
            IEventType cf = obj as IEventType;
            if (cf != null)
            {
                if (cf.Identifier != null)
                {
                    m_Identifier = new CIdentifier(cf.Identifier);
                }
                else
                {
                    m_Identifier = null;
                }

                m_Name = cf.Name;

                if (cf.BalanceType != null)
                {
                    // The balance type is deep-copied through its copy constructor, which also
                    // takes the resource counters when the source is a concrete BalanceType.
                    m_BalanceType = new BalanceType(cf.BalanceType);
                }
                else
                {
                    m_BalanceType = null;
                }
            }

            // This check sits outside the interface block, but EventType implements IEventType, so
            // both parts run together for a concrete source; for any other IEventType the flags
            // keep their current values.
            EventType et = obj as EventType;
            if (et != null)
            {
                m_flagi1 = et.m_flagi1;
                m_flagi3 = et.m_flagi3;
                m_flagi4 = et.m_flagi4;
            }
        }
        #endregion

        #region IEventType Members

        /// <summary>
        /// Unikalny identyfikator dla tego obiektu
        /// </summary>
        public IIdentifier Identifier
        {
            get
            {
                return m_Identifier;
            }
            set
            {
                m_Identifier = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public IBalanceType BalanceType
        {
            get
            {
                return m_BalanceType;
            }
            set
            {
                m_BalanceType = value;
            }
        }

        public bool IsAbsence
        {
            // Tests a single flagi1 bit; flagi1 is set by Read or copied from another EventType.
            get { return (m_flagi1 & FKDFEmployeeEvents.F_EV_ABSENCE) != 0; }
        }

        public bool IsJobTime
        {
            get { return (m_flagi1 & FKDFEmployeeEvents.F_EV_CLASS_JOB) != 0; }
        }
        
        public bool IsHoursAbsence
        {
            // Both bits must be set. With only the absence bit set, the result is false.
            get { return IsAbsence && IsJobTime; }
        }

        public bool IsPlan
        {
            get { return (m_flagi3 & FKDFEmployeeEvents.F_EV_HR_PLAN) != 0; }
        }

        public bool ActivationNeedsAcceptation
        {
            get { return (m_flagi3 & FKDFEmployeeEvents.F_EV_HR_ACCEPT_ACTIVATION) != 0; }
        }

        public bool CancellationNeedsAcceptation
        {
            get { return (m_flagi3 & FKDFEmployeeEvents.F_EV_HR_ACCEPT_CANCELLATION) != 0; }
        }

        public bool HasBalance
        {
            // Read uses this bit to decide whether it also builds a BalanceType from the same row.
            get { return (m_flagi3 & FKDFEmployeeEvents.F_EV_RESOURCES) != 0; }
        }
        /// <summary>
        /// Accessor: Określa które pole obiektu EmployeeEvent użyte do obliczania bilansu.
        /// </summary>
        public bool HasBalanceBehind
        {
            // flagi4 holds a value only when Read found an int in its column; otherwise it is 0
            // and this is false.
            get { return (m_flagi4 & FKDFEmployeeEvents.F_EV_RESOURCES_BEHIND) != 0; }
        }

        #endregion

        #region Public members

        public override string ToString()
        {
            // A type named "Leave" with IntId 12 gives "Leave(12)"; without an identifier the
            // result is "Leave()".
            return m_Name + "(" + (m_Identifier != null ? m_Identifier.IntId.ToString() : String.Empty) + ")";
        }

        #endregion

        #region IDRInterpreter Members

        /// <summary>
        /// Reads the definition from the current row, using the prefix stored under this type's
        /// key, and nests a BalanceType read when the balance flag is set.
        /// </summary>
        public bool Read(System.Data.Common.DbDataReader dbReader, Dictionary<string, string> columns)
        {
            string prefix = string.Empty;
            columns.TryGetValue(ColumnsPrefixKey, out prefix);

            m_Identifier = new CIdentifier((int)dbReader[prefix + EventType.DEF_ZDARZEN.idColumn.ColumnName], Guid.Empty);
            m_Name = (string)dbReader[prefix + EventType.DEF_ZDARZEN.nazwaColumn.ColumnName];
            // flagi1 and flagi3 are unboxed straight to short, so their columns must hold non-null
            // 16-bit integers, or the cast throws.
            m_flagi1 = (short)dbReader[prefix + EventType.DEF_ZDARZEN.flagi1Column.ColumnName];
            m_flagi3 = (short)dbReader[prefix + EventType.DEF_ZDARZEN.flagi3Column.ColumnName];

            // flagi4 comes back as an int. The unchecked cast keeps its low 16 bits, so 5 stays 5
            // and 65538 becomes 2. Any non-int value, DBNull included, gives 0.
            if (dbReader[prefix + EventType.DEF_ZDARZEN.flagi4Column.ColumnName] is int)
            {
                m_flagi4 = unchecked((short)(int)dbReader[prefix + EventType.DEF_ZDARZEN.flagi4Column.ColumnName]);
            }
            else
            {
                m_flagi4 = 0;
            }
            
            // HasBalance reads the m_flagi3 assigned just above, so the flags must be read first.
            // The BalanceType reads the same row using its own prefix key from the same
            // dictionary. When the bit is clear, m_BalanceType is left as it was.
            if (HasBalance)
            {
                m_BalanceType = new BalanceType();
                ((BalanceType)m_BalanceType).Read(dbReader, columns);
            }
            return true;
        }
        #endregion
    }

    /// <summary>
    /// One employee's balance of a given type: year dimension, current, used and the "behind" pair,
    /// plus two outdated flags derived from the recalculation bit of several flag columns.
    /// </summary>
    [Serializable]
    public class BalanceEmployee : IBalanceEmployee, IDRInterpreter, ICopyFrom, IComparable
    {
        #region Private Members
        /// <summary>
        /// Unikalny identyfikator dla tego obiektu
        /// </summary>
        private IIdentifier m_Identifier;
        /// <summary>
        /// Pracownik, którego dotyczy bilans
        /// </summary>
        private IKDFEmployee m_Employee;
        /// <summary>
        /// Typ bilansu
        /// </summary>
        private IBalanceType m_Type;
        /// <summary>
        /// Filled from the BehindDim column in Read, with 0 when that column is null.
        /// </summary>
        private double m_BehindDimension;
        /// <summary>
        /// Maksymalna liczba zasobów dla roku/typu
        /// </summary>
        private double m_YearDimension;
        /// <summary>
        /// Liczba zasobów obecnie dostępnych
        /// </summary>
        private double m_CurrentSize;
        /// <summary>
        /// Liczba zasobów obecnie wykorzystanych
        /// </summary>
        private double m_UsedSize;
        /// <summary>
        /// The behind counterpart of UsedSize, read from UsedSizeBehind with 0 for null.
        /// </summary>
        private double m_UsedSizeBehind;
        /// <summary>
        /// Set in Read when CHRVF_RECALC is set in Flags or in any of the year, current or used
        /// flag columns.
        /// </summary>
        private bool m_Outdated;
        /// <summary>
        /// Set in Read from the two behind flag columns only.
        /// </summary>
        private bool m_OutdatedBehind;

        /// <summary>
        /// Not used by Read in this class, which looks columns up by the names in Columns.
        /// </summary>
        public static readonly KDFDataSet.DEF_ZDARZENDataTable DEF_ZDARZEN =
            new KDFDataSet.DEF_ZDARZENDataTable();

        /// <summary>
        /// Colum pattern to read BalanceEmployee from DbDataReader 
        /// </summary>
        public static readonly string ColumnsPrefixKey = "BalanceEmployee_ColumnsPrefixKey";

        /// <summary>
        /// Constants for enumerate table fields.
        /// Use only if you want to specified own query or dataset but don't want to use default constructor.
        /// </summary>
        /// <remarks>
        /// Use <see cref="BalanceEmployee.DEF_ZDARZEN"/> with standard constructor for reading data from KDF.
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance",
             "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
        public static class Columns
        {
            /// <summary>
            /// Read appends each of these names to the prefix, so a custom query must alias its
            /// columns to exactly these strings.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string YearDim = "YearDim";
            public static readonly string CurrSize = "CurrSize";
            public static readonly string UsedSize = "UsedSize";
            public static readonly string BehindDim = "BehindDim";
            public static readonly string UsedSizeBehind = "UsedSizeBehind";
            public static readonly string Flags = "Flags";
            public static readonly string YearDimFlags = "YearDimFlags";
            public static readonly string CurrSizeFlags = "CurrSizeFlags";
            public static readonly string UsedSizeFlags = "UsedSizeFlags";
            /// <summary>
            /// The column string is "BehindDimFlags", which differs from the field's name; queries
            /// must use the string.
            /// </summary>
            public static readonly string BehindYearDimFlags = "BehindDimFlags";
            public static readonly string UsedSizeFlagsBehind = "UsedSizeBehindFlags";
        }

        /// <summary>
        /// The mask value 4 that Read tests in each flag column to derive Outdated and
        /// OutdatedBehind.
        /// </summary>
        private const int CHRVF_RECALC = 4;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor de base
        /// </summary>
        public BalanceEmployee()
        {
        }

        /// <summary>
        /// Constructor używany do tworzenia obiektu z kopii
        /// </summary>
        /// <param name="balance">copy</param>
        public BalanceEmployee(IBalanceEmployee balance)
        {
            // Goes through CopyFrom; a null source leaves everything at its defaults.
            CopyFrom(balance);
        }
        #endregion

        #region ICopyFrom Members
        /// <summary>
        /// metoda ICopyFrom
        /// </summary>
        /// <param name="obj">copy</param>
        public void CopyFrom(object obj)
        {
            // Copies the identifier, employee, type, YearDimension, CurrentSize and UsedSize.
            // BehindDimension, UsedSizeBehind, Outdated and OutdatedBehind are not assigned here,
            // so they keep their current values (defaults on a new instance).
            IBalanceEmployee cf = obj as IBalanceEmployee;
            if (cf != null)
            {
                if (cf.Identifier != null)
                {
                    m_Identifier = new CIdentifier(cf.Identifier);
                }
                else
                {
                    m_Identifier = null;
                }

                if (cf.Employee != null)
                {
                    // The employee and type are deep-copied through their copy constructors, so
                    // the copy does not share them with the source.
                    m_Employee = new KDFEmployee(cf.Employee);
                }
                else
                {
                    m_Employee = null;
                }

                if (cf.Type != null)
                {
                    m_Type = new BalanceType(cf.Type);
                }
                else
                {
                    m_Type = null;
                }
                m_YearDimension = cf.YearDimension;
                m_CurrentSize = cf.CurrentSize;
                m_UsedSize = cf.UsedSize;
            }
        }
        #endregion

        #region IBalanceEmployee Members
        public IIdentifier Identifier
        {
            get
            {
                return m_Identifier;
            }
            set
            {
                m_Identifier = value;
            }
        }

        public IKDFEmployee Employee
        {
            get
            {
                return m_Employee;
            }
            set
            {
                m_Employee = value;
            }

        }

        public IBalanceType Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }

        public double BehindDimension
        {
            get
            {
                return m_BehindDimension;
            }
            set
            {
                m_BehindDimension = value;
            }
        }

        public double YearDimension
        {
            get
            {
                return m_YearDimension;
            }
            set
            {
                m_YearDimension = value;
            }
        }

        public double CurrentSize
        {
            get
            {
                return m_CurrentSize;
            }
            set
            {
                m_CurrentSize = value;
            }
        }

        public double UsedSize
        {
            get
            {
                return m_UsedSize;
            }
            set
            {
                m_UsedSize = value;
            }
        }

        public double UsedSizeBehind
        {
            get
            {
                return m_UsedSizeBehind;
            }
            set
            {
                m_UsedSizeBehind = value;
            }
        }

        public bool Outdated
        {
            get
            {
                return m_Outdated;
            }
            set
            {
                m_Outdated = value;
            }
        }

        public bool OutdatedBehind
        {
            get
            {
                return m_OutdatedBehind;
            }
            set
            {
                m_OutdatedBehind = value;
            }
        }

        /// <summary>
        /// Returns 0 when type identifier, employee IntId, CurrentSize, UsedSize and YearDimension
        /// all match. It returns 2 if the type identifiers differ, 3 if only the employees differ,
        /// and 1 if only the values differ; it never returns a negative number. obj must be an
        /// IBalanceEmployee or the cast throws, and both objects need a non-null Type, Employee and
        /// identifiers. The behind values and the outdated flags are not compared. For example, the
        /// same type and employee with CurrentSize 10 against 12 gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            IBalanceEmployee be = (IBalanceEmployee)obj;

            // The type identifier must implement IComparable, or this cast throws.
            if (((IComparable)m_Type.Identifier).CompareTo(be.Type.Identifier) != 0)
                return 2;

            if (m_Employee.Identifier.IntId.CompareTo(be.Employee.Identifier.IntId) != 0)
                return 3;

            // Checked only after type and employee match, so a differing value never hides a type
            // or employee mismatch.
            if (m_CurrentSize.CompareTo(be.CurrentSize) != 0 ||
                m_UsedSize.CompareTo(be.UsedSize) != 0 ||
                m_YearDimension.CompareTo(be.YearDimension) != 0)
                return 1;

            return 0;
        }

        public override string ToString()
        {
            // A type shown as "UW - Leave" with IntId 7 gives "UW - Leave(7)"; a null type or
            // identifier leaves its part empty.
            return (m_Type != null ? m_Type.ToString() : string.Empty) + "(" + (m_Identifier != null ? m_Identifier.IntId.ToString() : String.Empty) + ")";
        }

        #endregion

        #region IDRInterpreter Members

        /// <summary>
        /// Reads the balance values and flag columns under this type's prefix, then builds the
        /// BalanceType and KDFEmployee from the same row, each with its own prefix key.
        /// </summary>
        public bool Read(System.Data.Common.DbDataReader dbReader, Dictionary<string, string> columns)
        {
            string prefix = string.Empty;
            columns.TryGetValue(ColumnsPrefixKey, out prefix);
            // The Id column is required and must hold a non-null int.
            m_Identifier = new CIdentifier((int)dbReader[prefix + BalanceEmployee.Columns.Id],
                Guid.Empty);

            // Each numeric column goes through the same pattern. GetOrdinal requires the column to
            // exist, a DBNull gives 0, and a non-null value must be boxed as a double.
            m_YearDimension = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.YearDim)) ?
                0 : (double)dbReader[prefix + BalanceEmployee.Columns.YearDim];

            m_CurrentSize = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.CurrSize)) ?
                0 : (double)dbReader[prefix + BalanceEmployee.Columns.CurrSize];

            m_UsedSize = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.UsedSize)) ?
                0 : (double)dbReader[prefix + BalanceEmployee.Columns.UsedSize];

            m_BehindDimension = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.BehindDim)) ?
                0 : (double)dbReader[prefix + BalanceEmployee.Columns.BehindDim];

            m_UsedSizeBehind = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.UsedSizeBehind)) ?
                0 : (double)dbReader[prefix + BalanceEmployee.Columns.UsedSizeBehind];

            // Flags has no null check, unlike the other flag columns, so it must hold a non-null
            // int.
            int flags = (int)dbReader[prefix+ BalanceEmployee.Columns.Flags];

            int yearDimFlags = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.YearDimFlags)) ?
                0 : (int)dbReader[prefix + BalanceEmployee.Columns.YearDimFlags];

            int currSizeFlags = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.CurrSizeFlags)) ?
                0 : (int)dbReader[prefix + BalanceEmployee.Columns.CurrSizeFlags];

            int usedSizeFlags = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.UsedSizeFlags)) ?
                0 : (int)dbReader[prefix + BalanceEmployee.Columns.UsedSizeFlags];

            int behindDimFlags = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.BehindYearDimFlags)) ?
                0 : (int)dbReader[prefix + BalanceEmployee.Columns.BehindYearDimFlags];

            int usedSizeBehindFlags = dbReader.IsDBNull(dbReader.GetOrdinal(prefix + BalanceEmployee.Columns.UsedSizeFlagsBehind)) ?
                0 : (int)dbReader[prefix + BalanceEmployee.Columns.UsedSizeFlagsBehind];

            // For example, Flags 0 and YearDimFlags 5 give 5 & 4 = 4, so Outdated is true.
            // BehindDimFlags 3 and UsedSizeBehindFlags 0 give 3 & 4 = 0, so OutdatedBehind is
            // false.
            m_Outdated = (flags & CHRVF_RECALC) != 0 ||
                (yearDimFlags & CHRVF_RECALC) != 0 ||
                (currSizeFlags & CHRVF_RECALC) != 0 ||
                (usedSizeFlags & CHRVF_RECALC) != 0;
            m_OutdatedBehind = (behindDimFlags & CHRVF_RECALC) != 0 ||
                (usedSizeBehindFlags & CHRVF_RECALC) != 0;

            BalanceType type = new BalanceType();
            // BalanceType.Read always returns true, so m_Type is replaced on every successful
            // read. It uses the BalanceType prefix key, which may differ from this class's prefix.
            if (type.Read(dbReader, columns))
            {
                m_Type = type;
            }
            // The employee comes from the same row through KDFEmployee.Read; its return value is
            // not checked.
            var employee = new KDFEmployee();
            employee.Read( dbReader, columns );
            m_Employee = employee;
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Pairs a period with an employee. The constructors and CopyFrom store copies of the given
    /// objects, while the property setters store the references as given.
    /// </summary>
    [Serializable]
    public class PeriodAndEmploy : IKDFPeriodAndEmployee, ICopyFrom
    {
        private IKDFPeriod m_period;
        private IKDFEmployee m_employ;

        #region Constructor

        /// <summary>
        /// Base constructor
        /// </summary>
        public PeriodAndEmploy()
        {
        }

        /// <summary>
        /// Constructor with params to constructing the object
        /// </summary>
        /// <param name="period"></param>
        public PeriodAndEmploy(IKDFPeriod period)
        {
            // A non-null period is copied through KDFPeriod's copy constructor; the employee stays
            // null with this constructor.
            if (period != null)
            {
                m_period = new KDFPeriod(period);
            }
            else
            {
                m_period = null;
            }
        }

        /// <summary>
        ///  Constructor with params to constructing the object
        /// </summary>
        /// <param name="employ"></param>
        public PeriodAndEmploy(IKDFEmployee employ)
        {
            // A non-null employee is copied through KDFEmployee's copy constructor; the period
            // stays null with this constructor.
            if (employ != null)
            {
                m_employ = new KDFEmployee(employ);
            }
            else
            {
                m_employ = null;
            }
        }

        /// <summary>
        ///  Constructor with params to constructing the object
        /// </summary>
        /// <param name="period"></param>
        /// <param name="employ"></param>
        public PeriodAndEmploy(IKDFPeriod period, IKDFEmployee employ)
        {
            // Each argument is handled on its own, so either can be null while the other is
            // copied.
            if (period != null)
            {
                m_period = new KDFPeriod(period);
            }
            else
            {
                m_period = null;
            }

            if (employ != null)
            {
                m_employ = new KDFEmployee(employ);
            }
            else
            {
                m_employ = null;
            }
        }
        #endregion Constructor

        #region ICopyFrom Members
        /// <param name="perEmpl"></param>
        public PeriodAndEmploy(IKDFPeriodAndEmployee perEmpl)
        {
            // Goes through CopyFrom, so a null or non-matching argument leaves both members null.
            CopyFrom(perEmpl);
        }

        public void CopyFrom(object obj)
        {
            // A null or non-matching obj changes nothing; otherwise both members are replaced,
            // null included.
            IKDFPeriodAndEmployee cf = obj as IKDFPeriodAndEmployee;
            if (cf != null)
            {
                if (cf.Employee != null)
                {
                    m_employ = new KDFEmployee(cf.Employee);
                }
                else
                {
                    m_employ = null;
                }

                if (cf.Period != null)
                {
                    m_period = new KDFPeriod(cf.Period);
                }
                else
                {
                    m_period = null;
                }
            }
        }

        #endregion ICopyFrom Members

        #region ICOMIdentyfied Members

        public IKDFPeriod Period
        {
            get
            {
                return m_period;
            }
            set
            {
                // Stores the reference as given, unlike the constructors, which store a copy.
                m_period = value;
            }
        }

        public IKDFEmployee Employee
        {
            get
            {
                return m_employ;
            }
            set
            {
                m_employ = value;
            }
        }

        #endregion ICOMIdentyfied Members

        #region Public members

        /// <summary>
        /// Reda description of object
        /// </summary>
        public override string ToString()
        {
            // With no period this gives "Employee " plus the employee text plus " Period ", with
            // nothing after it.
            return new StringBuilder()
                .Append("Employee ")
                .Append((m_employ != null) ? m_employ.ToString() : string.Empty)
                .Append(" Period ")
                .Append((m_period != null) ? m_period.ToString() : string.Empty)
                .ToString();
        }

        #endregion Public members

    }

    /// <summary>
    /// One event instance for an employee. It holds dates, a status derived from the stored status
    /// and HR id, flag words and a cached resource value. Days returns that cached value or a
    /// figure computed from the dates, depending on the flags.
    /// </summary>
    [Serializable]
    public class EmployeeEvent : IEmployeeEvent, ICopyFrom, IDataState, IDRInterpreter
    {
        #region Private Members

        private IIdentifier m_Identifier;
        private IKDFEmployee m_Employee;
        private IEventType m_EventType;

        /// <summary>
        /// Read builds each date from a date column plus a separate time column.
        /// </summary>
        private DateTime m_BeginDate;//date_beg;
        private DateTime m_EndDate;//date_end;
        /// <summary>
        /// The cached resource value from the rescache column or the Days setter; the Days getter
        /// returns it only when HasBalance is true.
        /// </summary>
        private double m_Days;
        private EAbsenceStatus m_Status;
        private DateTime m_InsertDate;// createDate;

        private short m_flagi1;
        private short m_flagi3;
        /// <summary>
        /// Compared with NB_GODZINOWA by IsHoursAbsence, which in turn drives the Days calculation.
        /// </summary>
        private short m_Nieobecnosc;
        /// <summary>
        /// The raw status column. Read derives Status from it together with m_HRId.
        /// </summary>
        private int m_KDFStatus; // status

        /// <summary>
        /// Set to -1 by Read when the hrid column does not hold an int.
        /// </summary>
        private int m_HRId;

        /// <summary>
        /// Starts as CurrentState; CopyFrom replaces it with the source's state.
        /// </summary>
        private DataState m_DataState = DataState.CurrentState;
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor de base
        /// </summary>
        public EmployeeEvent() 
        {
        }

        /// <summary>
        /// Constructor używany do tworzenia obiektu z kopii
        /// </summary>
        /// <param name="employeeEvent">kopia obiektu EmployeeEvent</param>
        public EmployeeEvent(IEmployeeEvent employeeEvent)
        {
            CopyFrom(employeeEvent);
        }
        #endregion

        /// <summary>
        /// Read uses these column names directly, without any prefix from the columns dictionary.
        /// </summary>
        public static readonly KDFDataSet.INST_ZDARZENDataTable INST_ZDARZEN =
            new KDFDataSet.INST_ZDARZENDataTable();

        #region IDataState Members

        public DataState DataState
        {
            get { return m_DataState; }
            set { m_DataState = value; }
        }
        #endregion

        #region ICopyFrom Members
        /// <summary>
        /// metoda ICopyFrom
        /// </summary>
        /// <param name="obj"></param>
        public void CopyFrom(object obj)
        {
            IEmployeeEvent cf = obj as IEmployeeEvent;
            if (cf != null)
            {
                // The source must also implement IDataState; otherwise the "as" cast gives null
                // and reading DataState throws a NullReferenceException.
                m_DataState = (cf as IDataState).DataState;
                if (cf.Identifier != null)
                {
                    m_Identifier = new CIdentifier(cf.Identifier);
                }
                else
                {
                    m_Identifier = null;
                }

                if (cf.Employee != null)
                {
                    m_Employee = new KDFEmployee(cf.Employee);
                }
                else
                {
                    m_Employee = null;
                }

                if (cf.EventType != null)
                {
                    // The event type is deep-copied; its flag words come across only when the
                    // source event type is a concrete EventType.
                    m_EventType = new EventType(cf.EventType);
                }
                else
                {
                    m_EventType = null;
                }

                m_Status = cf.Status;
                m_BeginDate = cf.BeginDate;
                m_EndDate = cf.EndDate;
                m_Days = cf.Days;
                m_InsertDate = cf.InsertDate;
            }

            // The raw status, HR id and flag words exist only on the concrete class, so any other
            // IEmployeeEvent leaves them at their current values.
            EmployeeEvent cfEvent = obj as EmployeeEvent;
            if (cfEvent != null)
            {
                m_KDFStatus = cfEvent.m_KDFStatus;
                m_HRId = cfEvent.m_HRId;

                m_flagi1 = cfEvent.m_flagi1;
                m_flagi3 = cfEvent.m_flagi3;
                m_Nieobecnosc = cfEvent.m_Nieobecnosc;
            }
        }
        #endregion

        #region public member
        public IIdentifier Identifier
        {
            get
            {
                return m_Identifier;
            }

            set
            {
                m_Identifier = value;
            }
        }

        public IKDFEmployee Employee
        {
            get
            {
                return m_Employee;
            }

            set
            {
                m_Employee = value;
            }
        }
        
        public IEventType EventType
        {
            get
            {
                return m_EventType;
            }
            set
            {
                m_EventType = value;
            }
        }

        public DateTime BeginDate
        {
            get
            {
                return m_BeginDate;
            }
            set
            {
                m_BeginDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return m_EndDate;
            }
            set
            {
                m_EndDate = value;
            }
        }

        /// <summary>
        /// Returns the stored value when HasBalance is set. Otherwise it computes the value from
        /// EndDate minus BeginDate: hours divided by 8 for hourly absences and job-time events, and
        /// whole-span days plus one for everything else.
        /// </summary>
        public double Days
        {
            get
            {
                // Only here is the value from rescache or the setter used; without the balance bit
                // it is ignored.
                if (HasBalance)
                {
                    return m_Days;
                }
                else
                {
                    if (IsHoursAbsence)
                    {
                        // An hourly absence from 08:00 to 12:00 gives 4 / 8 = 0.5.
                        return (EndDate - BeginDate).TotalHours / 8;
                    }
                    else if(IsJobTime)
                    {
                        //Ponieważ czasem pracy to TYLKO dane do ZUS'u, więc godziny nie mają wpływu na obliczenia kadrowo płacowe.
                        //W związku z tym godziny dalej są liczone jako dni, co nie ma żadnego wpływu na obliczenia kadrowe.
                        return (EndDate - BeginDate).TotalHours / 8;
                    }
                    else
                    {
                        // Begin and end at midnight on the same day give 0 + 1 = 1, and ending two
                        // days later gives 3. Differing times give fractions, so a 12-hour gap
                        // gives 1.5.
                        return ((EndDate - BeginDate).TotalDays) + 1;
                    }
                }
            }
            set
            {
                // Always stored, but the getter returns it only while HasBalance is true.
                m_Days = value;
            }
        }

        public EAbsenceStatus Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                m_Status = value;
            }

        }

        public DateTime InsertDate
        {
            get
            {
                return m_InsertDate;
            }

            set
            {
                m_InsertDate = value;
            }
        }

        public short Flagi1
        {
            get
            {
                return m_flagi1;
            }
            set
            {
                m_flagi1 = value;
            }
        }

        public bool IsAbsence
        {
            // Uses the F_IEV_ instance constants on flagi1, not the F_EV_ constants that EventType
            // uses.
            get { return (m_flagi1 & FKDFEmployeeEvents.F_IEV_ABSENCE) != 0; }
        }

        public bool IsJobTime
        {
            get { return (m_flagi1 & FKDFEmployeeEvents.F_IEV_CLASS_JOB) != 0; }
        }

        public short Flagi3
        {
            get
            {
                return m_flagi3;
            }
            set
            {
                m_flagi3 = value;
            }
        }

        public bool IsPlan
        {
            get { return (m_flagi3 & FKDFEmployeeEvents.F_IEV_HR_PLAN) != 0; }
        }

        public int HRID
        {
            // Read-only; filled by Read or CopyFrom, and -1 when Read found no int in the hrid
            // column.
            get
            {
                return m_HRId;
            }
        }

        public bool ActivationNeedsAcceptation
        {
            get { return (m_flagi3 & FKDFEmployeeEvents.F_IEV_HR_ACCEPT_ACTIVATION) != 0; }
        }

        public bool CancellationNeedsAcceptation
        {
            get { return (m_flagi3 & FKDFEmployeeEvents.F_IEV_HR_ACCEPT_CANCELLATION) != 0; }
        }

        public bool HasBalance
        {
            get { return (m_flagi3 & FKDFEmployeeEvents.F_IEV_RESOURCES) != 0; }
        }

        public bool AreResCached
        {
            // Tests a flagi3 bit; Days does not look at it.
            get { return (m_flagi3 & FKDFEmployeeEvents.F_IEV_RES_CACHED) != 0; }
        }

        public bool IsHoursAbsence
        {
            // Decided by the m_Nieobecnosc value rather than by the absence and job-time bits, as
            // EventType.IsHoursAbsence does; Days uses this version.
            get { return m_Nieobecnosc == FKDFEmployeeEvents.NB_GODZINOWA; }
        }

        public int KDFStatus
        {
            get
            {
                return m_KDFStatus;
            }
            set
            {
                m_KDFStatus = value;
            }
        }

        public bool IsReminder
        {
            get
            {
                // Tests a flagi1 bit with the instance constant F_IEV_REMINDER.
                return (m_flagi1 & FKDFEmployeeEvents.F_IEV_REMINDER) != 0;
            }
        }
        #endregion

        #region Public members
        /// <summary>
        /// metoda formująca łańcuch znakowy reprezentując obiket
        /// </summary>
        /// <returns>string representing the object</returns>
        public override string ToString()
        {
            // An event type named "Leave" with IntId 12 gives "Leave(12)"; a missing event type or
            // identifier leaves its part empty.
            return (m_EventType != null ? m_EventType.Name : string.Empty) + "(" + (m_Identifier != null ? m_Identifier.IntId.ToString() : String.Empty) + ")";
        }


        #endregion

        #region IObjectState Members

        /// <summary>
        /// Reads the event from the current row with unprefixed INST_ZDARZEN column names. It then
        /// passes the same columns dictionary on, so EventType, its optional BalanceType and
        /// KDFEmployee read from that row with their own prefixes.
        /// </summary>
        public bool Read(System.Data.Common.DbDataReader dbReader, Dictionary<string, string> columns)
        {
            // Both id and Guid are unboxed directly, so the columns must be non-null int and Guid
            // values.
            m_Identifier = new CIdentifier((int)dbReader[INST_ZDARZEN.idColumn.ColumnName],(Guid)dbReader[INST_ZDARZEN.GuidColumn.ColumnName]);

            // The time-of-day comes from a short column converted by GetTimeFromAmTime and is
            // added to the date column; the same is done for the end.
            m_BeginDate = (DateTime)dbReader[INST_ZDARZEN.data_pocColumn.ColumnName] + FKDFDateTimeConverter.GetTimeFromAmTime((short)dbReader[INST_ZDARZEN.czas_pocColumn.ColumnName]);
            m_EndDate = (DateTime)dbReader[INST_ZDARZEN.data_konColumn.ColumnName] + FKDFDateTimeConverter.GetTimeFromAmTime((short)dbReader[INST_ZDARZEN.czas_konColumn.ColumnName]);
            m_InsertDate = (DateTime)dbReader[INST_ZDARZEN.czas_utwColumn.ColumnName];
            m_KDFStatus = (short)dbReader[INST_ZDARZEN.statusColumn.ColumnName];
            // A DBNull or other non-int value gives -1.
            m_HRId = dbReader[INST_ZDARZEN.hridColumn.ColumnName] is int ? (int)dbReader[INST_ZDARZEN.hridColumn.ColumnName] : -1;
            // Must follow the assignments of m_KDFStatus and m_HRId, because the status is derived
            // from both.
            m_Status = FKDFEmployeeEvents.GetEmployeeEventStatus(m_KDFStatus, m_HRId);

            m_flagi1 = (short)dbReader[INST_ZDARZEN.flagi1Column.ColumnName];
            m_flagi3 = (short)dbReader[INST_ZDARZEN.flagi3Column.ColumnName];
            m_Nieobecnosc = (short)dbReader[INST_ZDARZEN.nieobecnoscColumn.ColumnName];

            // The cached value is assigned only when the column is boxed as a double; otherwise
            // m_Days keeps its current value (0 on a new object).
            if (dbReader[INST_ZDARZEN.rescacheColumn.ColumnName] is double)
                m_Days = (double)dbReader[INST_ZDARZEN.rescacheColumn.ColumnName];

            // The EventType reads its definition from the same row, and, if its balance bit is
            // set, also its BalanceType.
            m_EventType = new EventType();
            ((EventType)m_EventType).Read(dbReader, columns);

            // The employee is read from the same row; its return value is not checked, and true is
            // returned regardless.
            var employee = new KDFEmployee();
            employee.Read( dbReader, columns );
            m_Employee = employee;
            return true;
        }

        #endregion
    }
}
