/*
 * Declares COM interop types for an mxKD library: an interface over HR data with elements and
 * dated values, an interface for a single value, and two enums. The ComImport interfaces have no
 * managed bodies. Each member is an InternalCall runtime stub that the runtime routes to the COM
 * object through its DispId. TypeIdentifier makes these types equivalent to types with the same
 * identity in other assemblies, so the GUIDs, scope strings and names must stay unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mxKD
{
    [ComImport, Guid("B10B65B2-88AF-43FF-953A-888D862FEF3C"), TypeIdentifier]
    public interface IMxKdDaneKadrowe
    {
        /// <summary>
        /// The getter and setter share DispId 2, as COM property get and put do, and DateTime
        /// crosses as a COM DATE.
        /// </summary>
        [DispId(2)]
        DateTime DataObowiazywaniaDo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
        void DataObowiazywania([In] DateTime DataOd, [In] DateTime DataDo);

        [DispId(4)]
        int LiczbaElementow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] get; }

        /// <summary>
        /// IndexerName publishes the indexer as Element, and the returned interface pointer is
        /// exposed as MxKdElement.
        /// </summary>
        [DispId(5), IndexerName("Element")]
        MxKdElement this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)] get; }

        /// <summary>
        /// The string is passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
        void UstawWarunki([In, MarshalAs(UnmanagedType.BStr)] string pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(12)]
        void ZapiszZmiany();

        /// <summary>
        /// SpecialName and the get_ prefix make this the getter of a COM property that takes
        /// arguments, which C# cannot declare, so callers invoke it as a method; Element travels as
        /// a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName, DispId(14)]
        int get_LiczbaWartosci([In, MarshalAs(UnmanagedType.Struct)] object Element, [In, Optional] int NumerDanej);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName, DispId(15)]
        IMxKdWartoscKadrowa get_WartoscKadrowa([In, MarshalAs(UnmanagedType.Struct)] object Element, [In] int NumerDanej, [In] int numerwartosci);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(17)]
        IMxKdWartoscKadrowa DodajWartoscKadrowa([In, MarshalAs(UnmanagedType.Struct)] object Element, [In] int NumerDanej, [In] DateTime DataOd, [In] DateTime DataDo);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(18)]
        void UsunWartoscKadrowa([In, MarshalAs(UnmanagedType.Struct)] object Element, [In] int NumerDanej, [In] int numerwartosci);

        [DispId(22)]
        bool EdycjaDanychWZamknietymOkresie { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(22)] [param: In] set; }
    }

    [ComImport, Guid("A54C177B-E109-4E6B-A464-DE715F3A2099"), TypeIdentifier]
    public interface IMxKdWartoscKadrowa
    {
        /// <summary>
        /// The value is passed as a VARIANT in both directions, so any Automation-compatible type
        /// can come back.
        /// </summary>
        [DispId(7)]
        object Wartosc { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }
    }

    /// <summary>
    /// The members carry implicit values 0, 1 and 2, so their order must match the COM enum that
    /// the scope GUID and name identify.
    /// </summary>
    [TypeIdentifier("f5f745a7-ca87-42c7-a7f8-ae1a97980a79", "mxKD.MxKdReportExecuteStatus")]
    public enum MxKdReportExecuteStatus
    {
        Started,
        Finished,
        Error
    }

    [TypeIdentifier("f5f745a7-ca87-42c7-a7f8-ae1a97980a79", "mxKD.MxKdRodzajZdarzenia")]
    public enum MxKdRodzajZdarzenia
    {
        /// <summary>
        /// Implicit value 0; the next member is 1.
        /// </summary>
        MxKdZdarzenieZwykle,
        MxKdZdarzenieCzasPracy
    }
}
