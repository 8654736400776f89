/*
 * Holds a fixed operation GUID and its display name as static fields shared across the module.
 */
using System;

namespace Cyvetro.Kadry.KDFAppServices
{
    public class KDFConstants
    {
        public KDFConstants()
        {
        }
        public static Guid DokumentZUSGuidOperation = new Guid("{605D3A26-256B-4cef-B7EC-B52D81B0A226}");
        public static string DokumentZUSNameOperation = "Obsługa deklaracji ZUS";

    }
}
